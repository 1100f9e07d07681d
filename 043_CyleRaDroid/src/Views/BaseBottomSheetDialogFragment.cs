using CyleRa.Checkout.Droid;
using Google.Android.Material.BottomSheet;

namespace CyleRa.Droid.Views
{
    /// <summary>
    /// The app's bottom sheet: a title with a close button over one hosted fragment, closed by a
    /// tap outside or a swipe like any sheet. Set Title and Fragment before it is shown.
    /// </summary>
    public class BaseBottomSheetDialogFragment : CheckoutBottomSheetDialogFragment
    {
        public static BaseBottomSheetDialogFragment GetInstance()
        {
            return new BaseBottomSheetDialogFragment
            {
                IsSheetCancelable = true,
                InitialState = BottomSheetBehavior.StateCollapsed
            };
        }
    }
}
