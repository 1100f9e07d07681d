using Android.App;
using CyleRa.Checkout.VIP.Droid;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace CyleRa.Droid.CyleRaVIP
{
    /// <summary>
    /// Shows the page at the intent's UrlStringExtra (terms, FAQ, programme pages).
    /// </summary>
    [Activity]
    public class VipWebViewActivity : VipActivity
    {
        public const string UrlStringExtra = "UrlStringExtra";

        protected override Fragment CreateFragment() => VipWebViewFragment.NewInstance(Intent?.GetStringExtra(UrlStringExtra), null);
    }
}
