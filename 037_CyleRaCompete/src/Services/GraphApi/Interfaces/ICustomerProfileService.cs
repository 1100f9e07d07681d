/*
 * Fetches a customer profile detail, through an overload without arguments or one taking a
 * customer id.
 */
using System.Threading.Tasks;
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;

namespace CyleRa.Compete.Services.GraphApi.Interfaces
{
    public interface ICustomerProfileService
    {
        Task<CustomerProfileDetail> GetCustomerProfileAsync();
        Task<CustomerProfileDetail> GetCustomerProfileAsync(string customerId);
    }
}
