using System.Threading.Tasks;

namespace CyleRa.Compete.Services.Subscriptions.Services
{
    public interface ICompeteLanreDorSubscriptionService
    {
        /// <summary>
        /// True only for a signed-in golfer with an active, unexpired product subscription.
        /// </summary>
        Task<bool> AuthenticatedUserHasLanreDorSubscriptionAsync();
    }
}
