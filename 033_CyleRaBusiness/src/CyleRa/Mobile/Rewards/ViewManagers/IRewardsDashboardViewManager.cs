/*
 * Callbacks that a rewards dashboard view implements to receive state: initialization, the
 * authentication outcome, the rewards profile, an infographic image URL with a cache lifetime, the
 * available rewards list and a terms link.
 */
using System;
using System.Collections.Generic;
using Cylera.Mobile.Services.Common.Managers;
using CyleRa.Mobile.Models.DataContracts;

namespace CyleRa.Mobile.Rewards.ViewManagers
{
    public interface IRewardsDashboardViewManager : IBaseViewManager
    {
        void OnInitialized();
        void OnNotAuthenticated();
        void OnIsAuthenticated();
        void OnRewardsProfileReceived(RewardsProfile rewardsProfile);
        void OnRewardsProgramInfographicReceived(string imageUrl, TimeSpan cacheExpiration);
        void ShowAvailableRewards(IList<RewardsItem> availableRewards);
        void ShowTermsAndConditions(string termsAndConditionsUrl);
    }
}
