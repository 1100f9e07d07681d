/*
 * Defines what a payment presenter offers: Initialize takes a token, then card, platform-wallet or
 * PayPal tokenization, or a drop-in UI, each returning its result as a task. Success and error
 * events also report tokenization and drop-in UI outcomes, and CanPay reports readiness.
 */
using System;
using System.Threading.Tasks;
using CyleRa.Checkout.Service.Model;

namespace CyleRa.Checkout.Service.Presenter
{
    public interface IPayServicePresenter
    {
        event EventHandler<string> OnTokenizationSuccessful;
        event EventHandler<string> OnTokenizationError;
        event EventHandler<DropUIResult> OnDropUISuccessful;
        event EventHandler<string> OnDropUIError;
		bool CanPay { get; }
        void Initialize(string token);
        Task<string> TokenizeCardAsync(string panNumber = "4111111111111111", string expirationMonth = "12", string expirationYear = "2018", string cvv = null);
        Task<string> TokenizePlatformAsync(double totalPrice, string merchantId);
        Task<string> TokenizePayPalAsync(string amount);
        Task<DropUIResult> ShowDropUiAsync(double totalPrice, string merchantId, int requestCode = 1234);
    }
}
