using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.Checkout.Service.Api;
using CyleRa.Mobile.Models.DataContracts;
using CyleRa.Mobile.Services.MessageHandler.Refit;
using Refit;
using CyleRa.Mobile.ErrorCodeConvert.Refit;


namespace CyleRa.Checkout.Service.Refit
{
    /// <summary>
    /// The ICyleRaCustomerOptInApiRefit interface provide refit methods for web client to consume the CyleRa checkout OptIn service
    /// </summary>
    [Headers("Accept: application/json", "AdvancedErrorCodes: true")]
    public interface ICyleRaCustomerOptInApiRefit : ICyleRaCustomerOptInApi
    {
        /// <summary>
        /// Fetches the customer's e-mail opt in status
        /// </summary>
        /// <param name="email"></param>
        /// <returns></returns>
        [Get("/rest/customers/{customeremail}/email-opt-in")]
        Task<IList<SubscribeMarketingEmailsResponse>> GetUserOptinStatus([AliasAs("customeremail")] string email);

        /// <summary>
        /// Creates a CyleRa opt in model
        /// </summary>
        /// <param name="email"></param>
        /// <param name="optinRequestParams"></param>
        /// <returns></returns>
        [Post("/rest/customers/{customeremail}/email-opt-in")]
        Task CreateCustomerOptIn([AliasAs("customeremail")]string email, [Body(BodySerializationMethod.Json)] SubscribeMarketingEmailsRequest optinRequestParams);
    }
}
