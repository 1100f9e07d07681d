using Android.Content;
using CyleRa.Business;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.VIP.Droid;
using Cylera.Mobile.Services.AuthenticationService;

namespace CyleRa.Droid.CyleRaVIP
{
    /// <summary>
    /// The membership landing page of the course app: sign-in, checkout and settings open the
    /// app's own screens.
    /// </summary>
    public class VipLandingFragment : BaseVipLandingFragment
    {
        protected override IAuthenticationService AuthenticationService => Locator.Get<IAuthenticationService>();

        protected override IVipAccountManager AccountManager => Locator.Get<IVipAccountManager>();

        public override void IsBusy(bool busy)
        {
            // The landing page shows no busy view of its own: the web page loads in place.
        }

        public override void ShowSignIn()
        {
            RunOnUiThread(() => LoginActivity.Show(Activity));
        }

        public override void ShowVipCheckout()
        {
            RunOnUiThread(() => StartActivity(new Intent(Activity, typeof(VipCheckoutActivity))));
        }

        public override void ShowVipSettings()
        {
            RunOnUiThread(() => StartActivity(new Intent(Activity, typeof(VipSettingsActivity))));
        }
    }
}
