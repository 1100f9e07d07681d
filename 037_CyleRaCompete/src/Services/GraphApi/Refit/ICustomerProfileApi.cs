/*
 * Declares a Refit client that fetches a customer's profile detail by string customerId. Unlike
 * the friends calls, it carries no CustomerTokenHeader attribute.
 */
using System.Threading.Tasks;
using Golf.Abstractions;
using Golf.Abstractions.Paging;
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;
using CyleRa.Services.Graph.Abstractions.V1.Requests.Customer;
using Refit;

namespace CyleRa.Compete.Services.GraphApi.Refit
{
    public interface ICustomerProfileApi
    {
        [Get("/api/v1/customer/profile/{customerId}/detail")]
        Task<ResponseWrapper<CustomerProfileDetail>> GetCustomerProfileAsync(string customerId);
    }
}
