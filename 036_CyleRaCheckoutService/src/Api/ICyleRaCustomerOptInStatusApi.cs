/*
 * Contract that looks up the marketing-email opt-in records for one email and returns them as a
 * list.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.Mobile.Models.DataContracts;

namespace CyleRa.Checkout.Service.Api
{
    public interface ICyleRaCustomerOptInStatusApi
    {
        Task<IList<SubscribeMarketingEmailsResponse>> GetUserOptinStatus(string email);
    }
}
