/*
 * Hosts a VipPaymentManagerFragment by giving the base activity a factory for it through
 * SetFragment.
 */
using Android.App;
using Android.OS;
using AndroidX.Fragment.App;
using CyleRa.Droid.Base;

namespace CyleRa.Droid.CheckoutFlow
{
    [Activity]
    public class VipPaymentManagerActivity : BaseActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetFragment(()=> new VipPaymentManagerFragment());
        }
    }
}
