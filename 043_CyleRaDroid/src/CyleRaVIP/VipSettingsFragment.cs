using Android.Content;
using CyleRa.Business;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.VIP;
using CyleRa.Checkout.VIP.Droid;
using CyleRa.Droid.CheckoutFlow;
using Cylera.Mobile.Services.AuthenticationService;

namespace CyleRa.Droid.CyleRaVIP
{
    public class VipSettingsFragment : BaseVipSettingsFragment
    {
        protected override IAuthenticationService AuthenticationService => Locator.Get<IAuthenticationService>();
        protected override IVipAccountManager VipAccountManager => Locator.Get<IVipAccountManager>();
        protected override ICyleRaProductService ProductService => Locator.Get<ICyleRaProductService>();
        protected override ICyleRaPaymentService PaymentService => Locator.Get<ICyleRaPaymentService>();
        protected override IVipProductProvider ProductProvider => Locator.Get<IVipProductProvider>();
        protected override ICyleRaInvoiceService InvoiceService => Locator.Get<ICyleRaInvoiceService>();

        public override void IsBusy(bool busy)
        {
            // The settings list shows no busy view of its own.
        }

        public override void OnNotAuthenticated()
        {
            RunOnUiThread(() => LoginActivity.Show(Activity));
        }

        public override void OnNotVipUser()
        {
            RunOnUiThread(() =>
            {
                StartActivity(new Intent(Activity, typeof(VipLandingActivity)));
                Activity.Finish();
            });
        }

        public override void ShowPaymentOptions()
        {
            RunOnUiThread(() => StartActivity(new Intent(Activity, typeof(VipPaymentManagerActivity))));
        }
    }
}
