/*
 * Android rewards dashboard screen; its services come from Locator, and the shared dashboard base
 * class calls back here to open other screens. Available rewards reach RewardsAvailableActivity
 * through the static RewardsAvailableData holder. Terms open in a VIP web view with URL and title
 * extras, and sign-in goes through LoginActivity.
 */
using Android.Content;
using Android.OS;
using CyleRa.Business;
using CyleRa.Droid.Analytics;
using CyleRa.Droid.Fragments.Subnavigation;
using CyleRa.Droid.CyleRaVIP;
using CyleRa.Mobile.ImageService;
using CyleRa.Mobile.Models.DataContracts;
using CyleRa.Mobile.Rewards;
using CyleRa.Mobile.Rewards.Droid;
using CyleRa.Mobile.Rewards.Service;
using Cylera.Mobile.Services.AuthenticationService;
using System.Collections.Generic;

namespace CyleRa.Droid.Fragments
{
    public class RewardsDashboardFragment : BaseRewardsDashboardFragment
    {
        /// <summary>
        /// Expression-bodied, so Locator.Get runs on each access instead of caching the service.
        /// </summary>
        public override IAuthenticationService AuthenticationService => Locator.Get<IAuthenticationService>();
        public override IRewardsService RewardsService => Locator.Get<IRewardsService>();
        public override IBitmapImageService ImageService => Locator.Get<IBitmapImageService>();

        public static RewardsDashboardFragment NewInstance()
        {
            var rewardsDashboardFragment = new RewardsDashboardFragment();

            return rewardsDashboardFragment;
        }

        public override void OnStart()
        {
            base.OnStart();
            // Runs on every start, so returning to this screen is tracked again.
            AppAnalyticsUtil.TrackScreenView(this);
        }

        public override void ShowAvailableRewards(IList<RewardsItem> availableRewards)
        {
            // Must be put before the activity starts, because its fragment takes the list in
            // OnCreate.
            RewardsAvailableData.Put(availableRewards);
            var intent = new Intent(Activity, typeof(RewardsAvailableActivity));
            StartActivity(intent);
        }

        public override void ShowTermsAndConditions(string termsAndConditionsUrl)
        {
            var intent = new Intent(Activity, typeof(VipWebViewActivity));
            intent.PutExtra(VipWebViewActivity.UrlStringExtra, termsAndConditionsUrl);
            intent.PutExtra(VipActivity.TitleStringExtra, RewardsModuleResource.TermsAndConditions);
            StartActivity(intent);
        }

        public override void ShowLoginView()
        {
            // Set before Show so the login screen knows which screen launched it.
            LoginActivity.LaunchingScreenName = "Rewards Dashboard";
            LoginActivity.Show(Activity);
        }
    }
}
