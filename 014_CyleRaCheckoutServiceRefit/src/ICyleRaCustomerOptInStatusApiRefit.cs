/*
 * Declares the Refit contract that reads a customer's email opt-in status, returning a list of
 * subscription responses for that address.
 */
using Refit;
using System.Threading.Tasks;
using System.Collections.Generic;
using CyleRa.Mobile.Services.MessageHandler.Refit;
using CyleRa.Checkout.Service;

namespace CyleRa.Checkout.Service.Refit
{
    using System.Collections.Generic;
    using CyleRa.Mobile.Models.DataContracts;
    using CyleRa.Checkout.Service.Api;

    [Headers("Accept: application/json", "AdvancedErrorCodes: true")]
    public interface ICyleRaCustomerOptInStatusApiRefit : ICyleRaCustomerOptInStatusApi
    {
        /// <summary>
        /// AliasAs binds the email argument to the customeremail route placeholder, whose name
        /// differs from the parameter's.
        /// </summary>
        [Get("/rest/customers/{customeremail}/email-opt-in")]
        new Task<System.Collections.Generic.IList<CyleRa.Mobile.Models.DataContracts.SubscribeMarketingEmailsResponse>> GetUserOptinStatus([AliasAs("customeremail")] string email);
    }
}
