/*
 * Refit client that fetches a customer's subscriber key by email; the email fills the route
 * placeholder and the reply is read into a string-to-string dictionary.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.Mobile.Services.MessageHandler.Refit;
using Refit;

namespace CyleRa.Compete.Services.MarketingCloud
{
    public interface ICyleRaSubscriberKeyApi
    {
        [Get("/internal/customers/{customeremail}/subscriberkey")]
        [CustomerTokenHeader]
        Task<Dictionary<string, string>> GetCustomerSubscriberKey([AliasAs("customeremail")] string customeremail);
    }
}
