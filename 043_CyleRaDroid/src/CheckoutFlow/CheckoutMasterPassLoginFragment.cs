/*
 * Sets up the base MasterPass login screen for tee-time checkout. The constructor sets its
 * callback URL from app configuration, and the overrides supply the payment manager from the
 * locator and the current checkout data.
 */
using Android.OS;
using AndroidX.AppCompat.App;
using CyleRa.Business;
using CyleRa.Business.Services.AppConfig;
using CyleRa.Business.Util;
using CyleRa.Checkout.Droid;
using CyleRa.Checkout.Droid.PaymentView;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Model;

namespace CyleRa.Droid.CheckoutFlow
{
    public class CheckoutMasterPassLoginFragment : BaseMasterPassLoginFragment
    {
        public CheckoutMasterPassLoginFragment()
        {
            MasterPassCallbackUrl = AppConfigService.Configs.Masterpass.CheckoutCallbackUrliOS;
            MasterPassCallbackUrl = AppConfigService.Configs.Masterpass.CheckoutCallbackUrlDroid;
        }
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        protected override IPaymentManager GetPaymentManager() => Locator.Get<IPaymentManager>();

        /// <summary>
        /// This may return null, and the base screen receives whatever it returns.
        /// </summary>
        protected override TeeTimeCheckoutData GetCheckoutData() => TeeTimeCheckoutFlowUtil.GetTeeTimeCheckoutDataOrNull("masterpassLogin");
    }
}
