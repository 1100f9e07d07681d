/*
 * Turns the Material bottom sheet callback overrides into two .NET events. Each slide or state
 * change is wrapped in an event-args object and raised through a protected virtual method, so a
 * subclass can step in before subscribers run.
 */
using Android.Views;
using Google.Android.Material.BottomSheet;
using System;

namespace CyleRa.CoursePlay.Droid.RoundScoring
{
    public class BottomSheetCallback : BottomSheetBehavior.BottomSheetCallback
    {
        public event EventHandler<StateChangedEventArgs> StateChanged;
        public event EventHandler<SlideEventArgs> Slided;

        public override void OnSlide(View bottomSheet, float slideOffset)
        {
            var bottomSheetSlide = new SlideEventArgs(bottomSheet, slideOffset);
            // The slide offset from the behavior is passed on unchanged.
            OnSlide(bottomSheetSlide);
        }

        public override void OnStateChanged(View bottomSheet, int newState)
        {
            var bottomSheetState = new StateChangedEventArgs(bottomSheet, newState);
            OnStateChanged(bottomSheetState);
        }

        protected virtual void OnStateChanged(StateChangedEventArgs e)
        {
            // When nothing is subscribed the change is dropped silently.
            StateChanged?.Invoke(this, e);
        }

        protected virtual void OnSlide(SlideEventArgs e)
        {
            Slided?.Invoke(this, e);
        }
    }
}
