/*
 * Immutable event data carrying the bottom sheet view and its new state code, as raised through
 * BottomSheetCallback.StateChanged.
 */
using Android.Views;
using System;

namespace CyleRa.CoursePlay.Droid.RoundScoring
{
    public class StateChangedEventArgs : EventArgs
    {
        public View BottomSheet { get; }
        public int NewState { get; }

        public StateChangedEventArgs(View bottomSheet, int newState)
        {
            BottomSheet = bottomSheet;
            NewState = newState;
        }

    }
}
