using Android.Content;
using CyleRa.Business.CheckoutFlow;
using CyleRa.Droid.Views;

namespace CyleRa.Droid.CheckoutFlow
{
    public class CheckoutBaseBottomSheetDialogFragment : BaseBottomSheetDialogFragment
    {
        protected AnalyticsPromoCodeViewModel analyticsPromoCodeViewModel;

        /// <summary>
        /// Android makes the sheet again through this constructor after a rotation or restore; it
        /// then has no view model, and the picker it held closes it.
        /// </summary>
        public CheckoutBaseBottomSheetDialogFragment()
        {
        }

        public CheckoutBaseBottomSheetDialogFragment(AnalyticsPromoCodeViewModel analyticsPromoCodeViewModel)
        {
            this.analyticsPromoCodeViewModel = analyticsPromoCodeViewModel;
        }

        /// <summary>
        /// Dismissal by any route clears the promo selector flag, so the view model never reports a
        /// closed sheet as visible; a sheet made again has no view model to clear.
        /// </summary>
        public override void OnDismiss(IDialogInterface dialog)
        {
            base.OnDismiss(dialog);
            if (this.analyticsPromoCodeViewModel != null)
                this.analyticsPromoCodeViewModel.IsPromoSelectorBoxVisible = false;
        }

    }
}
