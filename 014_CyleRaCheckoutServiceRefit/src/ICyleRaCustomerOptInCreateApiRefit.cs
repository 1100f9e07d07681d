/*
 * Declares the Refit contract that posts a customer email opt-in as a JSON body to the client's
 * base address, with the interface-wide Accept and AdvancedErrorCodes headers on the request.
 */
using Refit;
using System.Threading.Tasks;
using CyleRa.Mobile.Services.MessageHandler.Refit;
using CyleRa.Checkout.Service;

namespace CyleRa.Checkout.Service.Refit
{
    using CyleRa.Checkout.Service.Api;

    [Headers("Accept: application/json", "AdvancedErrorCodes: true")]
    public interface ICyleRaCustomerOptInCreateApiRefit : ICyleRaCustomerOptInCreateApi
    {
        [Post("")]
        new Task CreateCustomerOptIn([Body(BodySerializationMethod.Json)] CyleRa.Checkout.Service.Api.CustomerEmailOptInBody body);
    }
}
