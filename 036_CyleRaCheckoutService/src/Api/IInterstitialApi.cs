/*
 * Declares an async call that posts a customer product offer request with a token and returns the
 * offer in a query response.
 */
using CyleRa.Business.Membership.Service;
using System.Threading.Tasks;
using Cylera.Mobile.Services.Common.Models;

namespace CyleRa.Checkout.Service.Api
{
    public interface IInterstitialApi
    {
        Task<HttpQueryResponse<CustomerProductOffer>> PostCustomerProductOfferAsync(string tokenValue, CustomerProductOfferRequest request);
    }
}
