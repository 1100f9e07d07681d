using System.Threading.Tasks;
using Cylera.Mobile.Services.Common.Models;

namespace CyleRa.Business.Membership.Service
{
    /// <summary>
    /// Asks which membership offer to show a customer; failures come back in the response.
    /// </summary>
    public interface IInterstitialApi
    {
        Task<HttpQueryResponse<CustomerProductOffer>> PostCustomerProductOfferAsync(string tokenValue, CustomerProductOfferRequest request);
    }
}
