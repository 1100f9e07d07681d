/*
 * Swaps in a VIP landing view model whose VIP check reports false. The activity returns
 * VipLandingOverride as its fragment. That fragment builds AutoVipLandingViewModelOverride,
 * passing itself as the view manager along with its authentication service and account manager.
 * Everything else is inherited from the base landing classes.
 */
using System.Threading.Tasks;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.VIP;
using CyleRa.Droid.CyleRaVIP;
using Cylera.Mobile.Services.Authentication;
using Cylera.Mobile.Services.AuthenticationService;

namespace CyleRa.Droid.Referrals
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class VipLandingActivityOverride : VipLandingActivity
    {
        override public VipLandingFragment GetFragment()
        {
            return new VipLandingOverride();
        }
    }

    public class VipLandingOverride : VipLandingFragment
    {
        protected override VipLandingViewModel CreateViewModel()
        {
            // The fragment itself is passed as the IAutoVipLandingViewManager, so the view model
            // calls back into this fragment.
            return new AutoVipLandingViewModelOverride(this, AuthenticationService, AccountManager);
        }
    }

    public class AutoVipLandingViewModelOverride : AutoVipLandingViewModel
    {
        public AutoVipLandingViewModelOverride(
            IAutoVipLandingViewManager autoViewManager, 
            IAuthenticationService authService, 
            IVipAccountManager accountManager
            ) : base(autoViewManager,authService,accountManager)
        {
        }

        override protected Task<bool> GetIsVip()
        {
            // Task.Run queues a thread-pool work item that only returns false, so every await of
            // GetIsVip yields false.
            var task = Task.Run(()=>false);
            return task;
        }
    }
}
