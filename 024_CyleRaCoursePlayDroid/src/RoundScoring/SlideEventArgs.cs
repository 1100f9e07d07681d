/*
 * Immutable event data pairing the bottom sheet view with its slide offset, as raised through
 * BottomSheetCallback.Slided.
 */
using Android.Graphics.Drawables;
using Android.Views;
using System;

namespace CyleRa.CoursePlay.Droid.RoundScoring
{
    public class SlideEventArgs : EventArgs
    {
        public View BottomSheet { get; }
        public float SlideOffset { get; }

        public SlideEventArgs(View bottomSheet, float slideOffset)
        {
            BottomSheet = bottomSheet;
            SlideOffset = slideOffset;
        }
    }
}
