/*
 * Declares async operations to look up a customer's marketing-email opt-in status by email and to
 * create an opt-in from a request.
 */
using CyleRa.Mobile.Models.DataContracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CyleRa.Checkout.Service.Api
{
    public interface ICyleRaCustomerOptInApi
    {
        Task<IList<SubscribeMarketingEmailsResponse>> GetUserOptinStatus(string email);

        Task CreateCustomerOptIn(string email, SubscribeMarketingEmailsRequest optinRequestParams);
    }
}
