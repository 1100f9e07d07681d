using Android.App;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace CyleRa.Droid.CyleRaVIP
{
    [Activity]
    public class VipLandingActivity : VipActivity
    {
        public virtual VipLandingFragment GetFragment()
        {
            return new VipLandingFragment();
        }

        protected override Fragment CreateFragment() => GetFragment();
    }
}
