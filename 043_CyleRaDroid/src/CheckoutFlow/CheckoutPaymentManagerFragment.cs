/*
 * Adapts the payment manager for the tee-time checkout flow. It targets the checkout container,
 * supplies the checkout data, and creates checkout-specific MasterPass and gift-card screens. It
 * also hides the gift-card and account-credit rows. When it is hosted inside the tee-time bottom
 * sheet, it drives that sheet's toolbar instead of running the default resume step.
 */
using Android.Runtime;
using Android.Widget;
using AndroidX.Fragment.App;
using CyleRa.Business.Util;
using CyleRa.Checkout.Droid;
using CyleRa.Checkout.Droid.PaymentView;
using CyleRa.Checkout.Droid.ViewHolders;
using CyleRa.Checkout.Service.Model;
using CyleRa.Droid.Fragments;
using CyleRa.Droid.CheckoutFlow.Views;

namespace CyleRa.Droid.CheckoutFlow
{
    public class CheckoutPaymentManagerFragment : PaymentManagerFragment
    {
        protected override int GetFragmentContainerId() => BaseTeeTimeCheckoutFlowActivity.CheckoutFlowFragmentContainerId;

        protected override TeeTimeCheckoutData GetCheckoutData() => TeeTimeCheckoutFlowUtil.GetTeeTimeCheckoutDataOrNull("checkoutPayment"); 

        protected override Fragment NewMasterPassLoginFragment() => new CheckoutMasterPassLoginFragment();

        protected override Fragment NewGiftCardManagerFragment() => new CheckoutGiftCardManagerFragment();
        
        protected override void UpdateViewAdapterProperties()
        {
            base.UpdateViewAdapterProperties();
            // These run after the base, so these two flags override whatever the base set.
            viewAdapter.IsGiftCardVisible = false;
            viewAdapter.IsAccountCreditVisible = false;
        }

        protected override void InnerOnResume()
        {
            // Inside the bottom sheet, the sheet's own toolbar is set up and the base resume step
            // is skipped entirely.
            if (ParentFragment is TeeTimeBottomSheetDialogFragment)
            {
                InitializeCustomToolbarIfInDialogFragment();
            }
            else
            {
                base.InnerOnResume();
            }
        }
        
        private void InitializeCustomToolbarIfInDialogFragment()
        {
            var toolbar = (ParentFragment as TeeTimeBottomSheetDialogFragment)?.Toolbar;
            // There is nothing to set up when the parent is not the sheet or its toolbar was not
            // found.
            if (toolbar == null) return;
            
            toolbar.ResetToolbar();
            // The back icon pops the fragment back stack, returning to the previous screen in the
            // sheet.
            toolbar.SetLeftIconButton(Resources.GetDrawable(Resource.Drawable.abc_ic_ab_back_material, Context.Theme),
                () => FragmentManager.PopBackStack()
            );
            toolbar.Title = Checkout.Service.PaymentManagerResource.PaymentManagerScreenTitle;
        }
    }
}
