/*
 * Base for profile lookups that fetches a customer's profile by id through ICustomerProfileApi,
 * with the call wrapped in GetHttpRequestResult. The parameterless overload is left abstract for
 * subclasses to implement.
 */
using System;
using System.Threading.Tasks;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.Services.GraphApi.Refit;
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;

namespace CyleRa.Compete.Services.GraphApi.Services
{
    public abstract class CustomerProfileService : BaseGraphService, ICustomerProfileService
    {
        protected ICustomerProfileApi ProfileApi { get; }

        public CustomerProfileService(ICustomerProfileApi profileApi)
        {
            // The constructor fails immediately when no API client is supplied.
            ProfileApi = profileApi ?? throw new ArgumentNullException(nameof(profileApi));
        }

        public async Task<CustomerProfileDetail> GetCustomerProfileAsync(string customerId)
        {
            return await GetHttpRequestResult(async () =>
            {
                return await ProfileApi.GetCustomerProfileAsync(customerId);
            });
        }

        /// <summary>
        /// Subclasses decide how the profile is found when no customer id is given.
        /// </summary>
        public abstract Task<CustomerProfileDetail> GetCustomerProfileAsync();
    }
}
