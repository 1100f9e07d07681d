/*
 * Adapts the Refit interstitial client into a call that returns an HttpQueryResponse instead of
 * throwing. The channel id from the app environment fills the route. Any exception from the
 * request, including Refit's errors for failed statuses, is wrapped into the response for the
 * caller to inspect.
 */
using System;
using System.Threading.Tasks;
using CyleRa.Checkout.Service.Api;
using CyleRa.Checkout.Service.Model;
using CyleRa.Model;
using Cylera.Mobile.Services.Common.Models;
using Cylera.Smart.Play.Model;
using Refit;

namespace CyleRa.Business.Membership.Service
{
    public class InterstitialApi : IInterstitialApi
    {
        private readonly IInterstitialApiRefit api;

        public InterstitialApi(IInterstitialApiRefit api)
        {
            this.api = api;
        }

        public async Task<HttpQueryResponse<CustomerProductOffer>> PostCustomerProductOfferAsync(string tokenValue, CustomerProductOfferRequest request)
        {
            try
            {
                var channelID = AppEnvironment.ChannelId.ToString();
                var result = await api.PostCustomerProductOfferAsync(tokenValue, channelID, request);
                return new HttpQueryResponse<CustomerProductOffer>(result);
            }
            catch (Exception ex)
            {
                return new HttpQueryResponse<CustomerProductOffer>(ex);
            }
        }


    }
}
