using System;
using System.Threading.Tasks;
using CyleRa.Compete.Services.Subscriptions.Services;
using CyleRa.Social.ViewModels.ProfileScreen;
using Cylera.Social.Model;

namespace CyleRa.Compete.SocialService
{
    /// <summary>
    /// The subscription badge of a profile: only the signed-in golfer's own subscription can be
    /// checked, so other golfers' profiles show none.
    /// </summary>
    public class SocialGeneralProviderService : ISocialGeneralProviderService
    {
        protected ICompeteLanreDorSubscriptionService SubscriptionService { get; }

        public SocialGeneralProviderService(ICompeteLanreDorSubscriptionService subscriptionService)
        {
            SubscriptionService = subscriptionService ?? throw new ArgumentNullException(nameof(subscriptionService));
        }

        public async Task<bool> IsSubscriptionActiveAsync(SocialProfile profile, bool isCurrentUser)
        {
            if (profile == null || !isCurrentUser) return false;

            return await SubscriptionService.AuthenticatedUserHasLanreDorSubscriptionAsync();
        }
    }
}
