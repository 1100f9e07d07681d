using Android.App;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace CyleRa.Droid.CyleRaVIP
{
    [Activity]
    public class VipSettingsActivity : VipActivity
    {
        protected override Fragment CreateFragment() => new VipSettingsFragment();
    }
}
