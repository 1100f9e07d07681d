using System.Threading.Tasks;
using CyleRa.Checkout.Service.Model;
using Refit;

namespace CyleRa.Business.Membership.Service
{
    /// <summary>
    /// Asks which membership offer to show a customer in the interstitial.
    /// </summary>
    [Headers("Accept: application/json", "AdvancedErrorCodes: true")]
    public interface IInterstitialApiRefit
    {
        [Post("/rest/channel/{channelId}/customers/product-offers")]
        Task<CustomerProductOffer> PostCustomerProductOfferAsync([Header("Authorization")] string tokenValue, string channelId, [Body] CustomerProductOfferRequest request);
    }
}
