/*
 * Fragment for the available rewards screen; on creation it takes the list stored by the dashboard
 * and wraps it in a RewardsAvailableViewModel for the base class to show.
 */
using Android.OS;
using CyleRa.Droid.Analytics;
using CyleRa.Mobile.Models.DataContracts;
using CyleRa.Mobile.Rewards.Droid;
using CyleRa.Mobile.Rewards.ViewModels;
using System.Collections.Generic;

namespace CyleRa.Droid.Fragments.Subnavigation
{
    public class RewardsAvailableFragment : BaseRewardsAvailableFragment
    {
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            IList<RewardsItem> rewards = RewardsAvailableData.Take();
            ViewModel = new RewardsAvailableViewModel(rewards);

            // Only a fresh creation is tracked; a recreation with saved state does not count as a
            // new screen view.
            if (savedInstanceState == null)
            {
                //Track screen view
                AppAnalyticsUtil.TrackScreenView(this);
            }
        }
    }
}
