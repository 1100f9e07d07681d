using System.Linq;
using System.Threading.Tasks;
using CyleRa.Checkout.Service;
using Cylera.Smart.Play.Model.DataContracts.Relatives;
using Cylera.Smart.Play.Model.Providers;
using CheckoutCard = CyleRa.Checkout.Model.PayOption.CreditCardPaymentOption;

namespace CyleRa.Business.SmartPlay.Services
{
    /// <summary>
    /// SmartPlay's view of the checkout wallet: the signed-in golfer's preferred card and the
    /// guest's card, read from the checkout payment manager.
    /// </summary>
    public class GnPaymentProvider : IGnPaymentProvider
    {
        protected IPaymentManager PaymentManager => Locator.Get<IPaymentManager>();

        public Wallet GetUserPaymentCards()
        {
            var wallet = PaymentManager.Wallet;
            var preferredId = wallet?.GetPreferredPaymentOptionId() ?? 0;
            var card = wallet?.CreditCards?.FirstOrDefault(c => c.WalletOptionId == preferredId);

            return new Wallet { PreferredPaymentOption = card == null || preferredId == 0 ? null : ToCreditCard(card) };
        }

        public GuestWallet GetGuestWallet()
        {
            var card = PaymentManager.GuestWallet?.CreditCard;

            return new GuestWallet { CreditCard = card == null ? null : ToCreditCard(card) };
        }

        public void ClearGuestWallet() => PaymentManager.ClearGuestWallet();

        /// <summary>
        /// Queries the signed-in golfer's account and wallet again.
        /// </summary>
        public Task UpdatePaymentDataAsync() =>
            (PaymentManager as AccountPaymentService)?.QueryUpdatedAccountAsync() ?? Task.CompletedTask;

        private static CreditCardPaymentOption ToCreditCard(CheckoutCard card) => new CreditCardPaymentOption
        {
            LastFour = card.GetNonNullLastFour(),
            Type = card.Type,
            CType = card.CType,
            WalletOptionId = card.WalletOptionId,
            ExpirationMonth = card.ExpirationMonth,
            ExpirationYear = card.ExpirationYear,
            PostalCode = card.PostalCode,
            Name = card.Name,
            Number = card.Number,
        };
    }
}
