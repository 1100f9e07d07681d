/*
 * Forwards a bottom sheet's slide and state-change callbacks to delegates the caller assigns, so
 * the sheet's behavior can be handled with lambdas instead of a subclass.
 */
using Android.Views;
using Google.Android.Material.BottomSheet;
using System;

namespace Cylera.Mobile.TeetimeResult.Droid.Views
{
    #region Custom BottomSheetCallback class
    public class CustomBottomSheetCallback : BottomSheetBehavior.BottomSheetCallback
    {
        /// <summary>
        /// Both actions are optional, and an unset one makes its callback do nothing.
        /// </summary>
        public Action<View, float> OnSlideAction { private get; set; }
        public Action<View, int> OnStateChangedAction { private get; set; }

        public override void OnSlide(View bottomSheet, float slideOffset)
        {
            OnSlideAction?.Invoke(bottomSheet, slideOffset);
        }

        public override void OnStateChanged(View bottomSheet, int newState)
        {
            OnStateChangedAction?.Invoke(bottomSheet, newState);
        }
    }
    #endregion

}
