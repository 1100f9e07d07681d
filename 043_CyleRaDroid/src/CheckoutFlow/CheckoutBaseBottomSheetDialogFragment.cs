using Android.Content;
using CyleRa.Business.CheckoutFlow;
using CyleRa.Droid.Views;

namespace CyleRa.Droid.CheckoutFlow
{
    public class CheckoutBaseBottomSheetDialogFragment : BaseBottomSheetDialogFragment
    {
        protected AnalyticsPromoCodeViewModel analyticsPromoCodeViewModel;

        public CheckoutBaseBottomSheetDialogFragment(AnalyticsPromoCodeViewModel analyticsPromoCodeViewModel)
        {
            this.analyticsPromoCodeViewModel = analyticsPromoCodeViewModel;
        }

        /// <summary>
        /// Dismissal by any route clears the promo selector flag, so the view model never reports a
        /// closed sheet as visible.
        /// </summary>
        public override void OnDismiss(IDialogInterface dialog)
        {
            base.OnDismiss(dialog);
            this.analyticsPromoCodeViewModel.IsPromoSelectorBoxVisible = false;
        }

    }
}
