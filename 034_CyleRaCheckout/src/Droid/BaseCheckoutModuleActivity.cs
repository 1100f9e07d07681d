using Android.OS;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace CyleRa.Checkout.Droid
{
    /// <summary>
    /// Common base for checkout activities: a toolbar as the action bar over one fragment container.
    /// </summary>
    public class BaseCheckoutModuleActivity : AppCompatActivity
    {
        public static int DefaultFragmentContainerId = Resource.Id.fragment_container;

        public Toolbar Toolbar { get; protected set; }

        /// <summary>
        /// Does nothing when the fragment's activity is not a checkout activity or has no action bar.
        /// </summary>
        public static void SetScreenTitle(Fragment fragment, string title)
        {
            var actionBar = (fragment?.Activity as BaseCheckoutModuleActivity)?.SupportActionBar;
            if (actionBar != null)
            {
                actionBar.Title = title;
            }
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_checkout_module);
            Toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(Toolbar);
        }
    }
}
