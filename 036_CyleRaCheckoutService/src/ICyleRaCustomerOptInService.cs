/*
 * Service contract that reduces an email's opt-in status to a single bool and creates opt-ins.
 */
using CyleRa.Checkout.Service.Api;
using System.Threading.Tasks;

namespace CyleRa.Checkout.Service
{
    public interface ICyleRaCustomerOptInService
    {
        Task<bool> GetUserOptinStatusAsync(string email);

        Task CreateCustomerOptInAsync( CustomerEmailOptInBody body);
    }
}
