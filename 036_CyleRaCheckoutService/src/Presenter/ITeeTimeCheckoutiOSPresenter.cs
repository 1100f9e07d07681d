/*
 * Adds an Apple Pay approval step that takes currency, online amount due and country code, and
 * returns the payment asynchronously.
 */
using System.Threading.Tasks;
using CyleRa.Checkout.Model.Pay;

namespace CyleRa.Checkout.Service.Presenter
{
    public interface ITeeTimeCheckoutiOSPresenter : ITeeTimeCheckoutPresenter
    {
        Task<ApplePayPayment> PresentApplePayApprovalAsync(string currencyCode, decimal amountDueOnline, string countryCode);
    }
}
