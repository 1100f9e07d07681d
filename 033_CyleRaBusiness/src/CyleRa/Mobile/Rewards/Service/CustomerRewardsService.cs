using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CyleRa.Business.Rewards.Model.DataContracts;
using CyleRa.Checkout.Service.Rewards;
using CyleRa.Mobile.Models.DataContracts;
using CyleRa.Mobile.Rewards.Provider;

namespace CyleRa.Mobile.Rewards.Service
{
    public interface IRewardsService
    {
        Task<RewardsProfile> GetCustomerRewardsProfileAsync(string emailAddress);
        Task<List<WorryFreeCredit>> GetWorryFreeCeditsAsync(string emailAddress);
        Task<List<TeeTimeCredit>> GetCustomersTeeTimeCreditsAsync(string emailAddress);
        Task<WaivedFeeSummary> GetCustomerWaivedFeeCreditsAsync(string emailAddress);
    }

    /// <summary>
    /// The customer's rewards for the dashboard, and for checkout the rewards that can still be
    /// redeemed.
    /// </summary>
    public class CustomerRewardsService : IRewardsService, IRewardsProvider
    {
        private readonly IRewardsApiProvider apiProvider;

        public CustomerRewardsService(IRewardsApiProvider apiProvider)
        {
            this.apiProvider = apiProvider;
        }

        public virtual Task<RewardsProfile> GetCustomerRewardsProfileAsync(string emailAddress) => apiProvider.GetCustomerRewardsProfileAsync(emailAddress);

        public virtual Task<List<WorryFreeCredit>> GetWorryFreeCeditsAsync(string emailAddress) => apiProvider.GetWorryFreeCreditsAsync(emailAddress);

        public virtual Task<List<TeeTimeCredit>> GetCustomersTeeTimeCreditsAsync(string emailAddress) => apiProvider.GetTeeTimeCreditsAsync(emailAddress);

        public virtual Task<WaivedFeeSummary> GetCustomerWaivedFeeCreditsAsync(string emailAddress) => apiProvider.GetWaivedFeeCreditsAsync(emailAddress);

        public virtual async Task<IList<RewardsItem>> GetCustomerRewards(string emailAddress)
        {
            var profile = await GetCustomerRewardsProfileAsync(emailAddress);
            return profile?.Rewards?.Where(reward => !reward.WasUsed).ToList() ?? new List<RewardsItem>();
        }
    }
}
