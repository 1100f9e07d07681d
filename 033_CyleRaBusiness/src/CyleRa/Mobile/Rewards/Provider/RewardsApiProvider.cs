using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.Business.Rewards.Model.DataContracts;
using CyleRa.Mobile.Models.DataContracts;
using CyleRa.Mobile.Rewards.API;

namespace CyleRa.Mobile.Rewards.Provider
{
    public interface IRewardsApiProvider
    {
        Task<RewardsProfile> GetCustomerRewardsProfileAsync(string emailAddress);
        Task<List<WorryFreeCredit>> GetWorryFreeCreditsAsync(string emailAddress);
        Task<List<TeeTimeCredit>> GetTeeTimeCreditsAsync(string emailAddress);
        Task<WaivedFeeSummary> GetWaivedFeeCreditsAsync(string emailAddress);
    }

    /// <summary>
    /// The rewards calls of the API; a customer without an email has nothing to ask for.
    /// </summary>
    public class RewardsApiProvider : IRewardsApiProvider
    {
        private readonly ICyleRaRewardsApi api;

        public RewardsApiProvider(ICyleRaRewardsApi api)
        {
            this.api = api;
        }

        public virtual Task<RewardsProfile> GetCustomerRewardsProfileAsync(string emailAddress)
            => string.IsNullOrWhiteSpace(emailAddress) ? Task.FromResult<RewardsProfile>(null) : api.GetCustomerRewardsProfile(emailAddress);

        public virtual Task<List<WorryFreeCredit>> GetWorryFreeCreditsAsync(string emailAddress)
            => string.IsNullOrWhiteSpace(emailAddress) ? Task.FromResult<List<WorryFreeCredit>>(null) : api.GetWorryFreeCredits(emailAddress);

        public virtual Task<List<TeeTimeCredit>> GetTeeTimeCreditsAsync(string emailAddress)
            => string.IsNullOrWhiteSpace(emailAddress) ? Task.FromResult<List<TeeTimeCredit>>(null) : api.GetTeeTimeCredits(emailAddress);

        public virtual Task<WaivedFeeSummary> GetWaivedFeeCreditsAsync(string emailAddress)
            => string.IsNullOrWhiteSpace(emailAddress) ? Task.FromResult<WaivedFeeSummary>(null) : api.GetWaivedFeeCredits(emailAddress);
    }
}
