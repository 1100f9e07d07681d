/*
 * Hosts the standalone payment manager by placing a PaymentManagerFragment in the default checkout
 * module container.
 */
using Android.App;
using Android.OS;
using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;
using Firebase.Analytics;
using CyleRa.Checkout.Droid;
using CyleRa.Checkout.Droid.PaymentView;

namespace CyleRa.Droid.CheckoutFlow
{
    [Activity]
    public class PaymentManagerActivity : BaseCheckoutModuleActivity
    {
        public new static int FragmentContainerId = BaseCheckoutModuleActivity.DefaultFragmentContainerId;

        protected override void OnCreate(Bundle savedInstanceState)
        {
           
            base.OnCreate(savedInstanceState);

            // The fragment is added only when the container is empty, so a recreated activity
            // keeps its restored fragment instead of getting a second one.
            if (SupportFragmentManager.FindFragmentById(FragmentContainerId) == null)
            {
                this.SupportFragmentManager.BeginTransaction().Add(FragmentContainerId, new PaymentManagerFragment()).Commit();
            }
        }
    }
}
