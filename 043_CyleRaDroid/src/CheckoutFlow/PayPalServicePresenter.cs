using System;
using System.Threading.Tasks;
using CyleRa.Checkout.Service.Model;
using CyleRa.Checkout.Service.Presenter;

namespace CyleRa.Droid.CheckoutFlow
{
    /// <summary>
    /// The checkout's PayPal and card tokenizer. No payment provider is reachable from this
    /// build, so every tokenization answers unpaid: it raises the error event and returns null.
    /// </summary>
    public class PayPalServicePresenter : IPayServicePresenter
    {
        const string NotPaid = "Payment provider unavailable";

        string clientToken;

        public event EventHandler<string> OnTokenizationSuccessful;
        public event EventHandler<string> OnTokenizationError;
        public event EventHandler<DropUIResult> OnDropUISuccessful;
        public event EventHandler<string> OnDropUIError;

        public bool CanPay => false;

        public void Initialize(string token) => clientToken = token;

        public Task<string> TokenizeCardAsync(string panNumber = "4111111111111111", string expirationMonth = "12", string expirationYear = "2018", string cvv = null)
            => NotTokenized();

        public Task<string> TokenizePlatformAsync(double totalPrice, string merchantId) => NotTokenized();

        public Task<string> TokenizePayPalAsync(string amount) => NotTokenized();

        public Task<DropUIResult> ShowDropUiAsync(double totalPrice, string merchantId, int requestCode = 1234)
        {
            OnDropUIError?.Invoke(this, NotPaid);
            return Task.FromResult<DropUIResult>(null);
        }

        Task<string> NotTokenized()
        {
            OnTokenizationError?.Invoke(this, NotPaid);
            return Task.FromResult<string>(null);
        }
    }
}
