using CyleRa.Business.Membership.Service;
using System.Threading.Tasks;

namespace CyleRa.Checkout.Service.Api
{
    public interface IInterstitialApi
    {
        /// <summary>
        /// Posts the request with the given token value and returns the resulting offer.
        /// </summary>
        Task<CustomerProductOffer> PostCustomerProductOfferAsync(string tokenValue, CustomerProductOfferRequest request);
    }
}
