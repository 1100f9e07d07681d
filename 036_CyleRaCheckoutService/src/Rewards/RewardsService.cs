using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Mobile.Models.DataContracts;

namespace CyleRa.Checkout.Service.Rewards
{
    /// <summary>
    /// Loads the signed-in customer's rewards and picks the set of them that best pays a price.
    /// </summary>
    public class RewardsService
    {
        private readonly IRewardsDelegate rewardsDelegate;
        private readonly IRewardsProvider rewardsProvider;
        private readonly IAuthenticationService authService;

        public RewardsService(IRewardsDelegate rewardsDelegate, IRewardsProvider rewardsProvider, IAuthenticationService authService)
        {
            this.rewardsDelegate = rewardsDelegate;
            this.rewardsProvider = rewardsProvider;
            this.authService = authService;
        }

        /// <summary>
        /// The rewards that can still be used; null until loaded.
        /// </summary>
        public IList<RewardsItem> RewardsAvailable { get; private set; }

        /// <summary>
        /// What the available rewards are worth together.
        /// </summary>
        public float RewardsValue => RewardsAvailable?.Sum(x => x.Value) ?? 0f;

        public bool HasAvailableRewards => RewardsAvailable?.Count > 0;

        /// <summary>
        /// Loads the rewards in the background; the delegate hears the result.
        /// </summary>
        public void GetRewards()
        {
            Task.Run(async () =>
            {
                try
                {
                    var userProfile = await authService.GetUserProfileAsync(false);
                    var rewards = await rewardsProvider.GetCustomerRewards(userProfile?.EmailAddress);
                    RewardsAvailable = rewards?.Where(x => !x.WasUsed).ToList() ?? new List<RewardsItem>();
                    rewardsDelegate?.OnCustomerRewardsReceived();
                }
                catch (Exception e)
                {
                    rewardsDelegate?.OnCustomerRewardsError(e);
                }
            });
        }

        /// <summary>
        /// Of all sets of the rewards (the available ones when none are given), the one whose sum
        /// covers the price with the least left over, or else comes closest to it; between equal
        /// sums the set that expires soonest. Empty when there are no rewards.
        /// </summary>
        public RewardsCombination GetBestRewardsCombination(decimal price, IList<RewardsItem> rewards)
        {
            var items = (rewards ?? RewardsAvailable ?? new List<RewardsItem>()).ToList();
            RewardsCombination best = null;

            var count = Math.Min(items.Count, 16);
            for (var mask = 1; mask < (1 << count); mask++)
            {
                var candidate = new RewardsCombination
                {
                    Items = Enumerable.Range(0, count).Where(i => (mask & (1 << i)) != 0).Select(i => items[i]).ToList()
                };
                candidate.ItemsSum = (decimal)candidate.Items.Sum(x => x.Value);
                candidate.Diff = price - candidate.ItemsSum;
                candidate.CalculateAverageExpHours();

                if (candidate.IsBestCandidateThan(best))
                {
                    best = candidate;
                }
            }

            return best ?? new RewardsCombination { Items = new List<RewardsItem>() };
        }
    }
}
