/*
 * Contract that submits an email opt-in body and returns no result.
 */
using System.Threading.Tasks;

namespace CyleRa.Checkout.Service.Api
{
    public interface ICyleRaCustomerOptInCreateApi
    {
        Task CreateCustomerOptIn(CustomerEmailOptInBody body);
    }
}
