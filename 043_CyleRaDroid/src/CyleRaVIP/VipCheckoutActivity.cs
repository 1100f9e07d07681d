using Android.App;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace CyleRa.Droid.CyleRaVIP
{
    [Activity]
    public class VipCheckoutActivity : VipActivity
    {
        protected override Fragment CreateFragment() => new VipCheckoutFragment();
    }
}
