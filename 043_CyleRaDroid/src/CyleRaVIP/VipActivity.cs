using Android.App;
using Android.OS;
using CyleRa.Checkout.VIP.Droid;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace CyleRa.Droid.CyleRaVIP
{
    /// <summary>
    /// Hosts one membership screen as a standalone activity; the title comes from the intent's
    /// TitleStringExtra when the caller gives one.
    /// </summary>
    [Activity]
    public class VipActivity : BaseVipStandaloneActivity
    {
        public const string TitleStringExtra = "TitleStringExtra";

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            var title = Intent?.GetStringExtra(TitleStringExtra);
            if (!string.IsNullOrEmpty(title))
            {
                Title = title;
            }

            // After recreation the fragment manager has restored the screen already.
            if (savedInstanceState == null)
            {
                SetFragment(CreateFragment());
            }
        }

        protected virtual Fragment CreateFragment() => null;
    }
}
