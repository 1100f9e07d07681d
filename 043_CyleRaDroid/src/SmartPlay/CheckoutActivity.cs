using Android.App;
using Android.Content;
using Android.OS;
using CyleRa.Droid.Base;

namespace CyleRa.Droid.SmartPlay
{
    /// <summary>
    /// Hosts the SmartPlay cart checkout.
    /// </summary>
    [Activity()]
    public class CheckoutActivity : BaseActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.layout_fragment_with_toolbar);

            var fragment = CheckoutFragment.NewInstance();
            fragment.Arguments = Intent.Extras;

            SupportFragmentManager.BeginTransaction()
                            .Replace(Resource.Id.fragmentContainer, fragment)
                            .Commit();
        }

        public static void ShowCheckout(Context context)
        {
            context.StartActivity(new Intent(context, typeof(CheckoutActivity)));
        }
    }
}
