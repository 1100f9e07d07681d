/*
 * Answers whether the signed-in user holds at least one subscription that is active right now. It
 * takes the user's email from the authentication service and the channel id from the channel
 * provider. It then asks the product API provider for that user's subscriptions and checks each
 * one with ProductSubscription.IsActive.
 */
using System;
using System.Threading.Tasks;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Mobile.Services.Common.Providers;
using CyleRa.Compete.Services.Subscriptions.ProvidersRefit.Providers;

namespace CyleRa.Compete.Services.Subscriptions.Services
{
    public class CompeteLanreDorSubscriptionService : ICompeteLanreDorSubscriptionService
    {
        protected ILanreDorProductApiProvider productApiProvider;

        protected IAuthenticationService authenticationService;
        protected IChannelIdProvider channelIdProvider;

        public CompeteLanreDorSubscriptionService(ILanreDorProductApiProvider productApiProvider, IAuthenticationService authenticationService, IChannelIdProvider channelIdProvider)
        {
            this.productApiProvider = productApiProvider;
            this.authenticationService = authenticationService;
            this.channelIdProvider = channelIdProvider;
        }

        public async Task<bool> AuthenticatedUserHasLanreDorSubscriptionAsync()
        {
            // An anonymous session returns false without calling the product API.
            if (await this.authenticationService.IsAuthenticated())
            {
                var user = await this.authenticationService.GetUserProfileAsync(false);
                var response = await this.productApiProvider.GetProductSubscriptionsAsync(this.channelIdProvider.ChannelId, user.EmailAddress);
                
                // A failed response counts the same as having no subscription, so API or network
                // errors yield false rather than an exception.
                if (response.Success)
                {
                    if (response.Result?.Count > 0)
                    {
                        // Returns on the first active subscription; with one expired entry
                        // followed by one current entry, the loop returns true at the second.
                        foreach (var subscription in response.Result)
                        {
                            if (subscription.IsActive())
                            {
                                return true;
                            }
                        }
                    }
                }
                return false;
            }
            return false;

        }
    }
}
