using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.Business.Rewards.Model.DataContracts;
using CyleRa.Mobile.Models.DataContracts;
using CyleRa.Mobile.Services.MessageHandler.Refit;
using Refit;

namespace CyleRa.Mobile.Rewards.API
{
    /// <summary>
    /// A customer's rewards: the points profile with the rewards it holds, and the credits.
    /// </summary>
    [Headers("Accept: application/json", "AdvancedErrorCodes: true")]
    public interface ICyleRaRewardsApi
    {
        [Get("/rest/customers/{customeremail}/rewards/profile")]
        [CustomerTokenHeader]
        Task<RewardsProfile> GetCustomerRewardsProfile(string customeremail);

        [Get("/rest/customers/{customeremail}/rewards/worry-free-credits")]
        [CustomerTokenHeader]
        Task<List<WorryFreeCredit>> GetWorryFreeCredits(string customeremail);

        [Get("/rest/customers/{customeremail}/rewards/tee-time-credits")]
        [CustomerTokenHeader]
        Task<List<TeeTimeCredit>> GetTeeTimeCredits(string customeremail);

        [Get("/rest/customers/{customeremail}/rewards/waived-fee-credits")]
        [CustomerTokenHeader]
        Task<WaivedFeeSummary> GetWaivedFeeCredits(string customeremail);
    }
}
