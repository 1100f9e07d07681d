/*
 * Lets callers pass a customer Guid where the service takes a string, forwarding the Guid's
 * default string form.
 */
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;
using System;
using System.Threading.Tasks;

namespace CyleRa.Compete.Services.GraphApi.Interfaces
{
    public static class CustomerProfileServiceExtensions
    {
        public static Task<CustomerProfileDetail> GetCustomerProfileAsync(this ICustomerProfileService profileService, Guid customerId)
        {
            if (profileService == null) return null;

            return profileService.GetCustomerProfileAsync(customerId.ToString());
        }
    }
}
