/*
 * Payment service contract for an account's wallet. It reads the wallet and its balance history,
 * saves and removes cards, makes a card primary, adds gift cards, and looks up vouchers and gift
 * cards by number and currency code. Wallet changes are keyed by the account's email.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.Checkout.Model;
using CyleRa.Checkout.Model.Pay;
using CyleRa.Checkout.Model.PayOption;

namespace CyleRa.Checkout.Service
{
    public interface ICyleRaPaymentService
    {
        Task<Wallet> GetWalletAsync(string emailAddress);

        Task<List<AccountBalanceHistory>> GetAccountBalanceHistory(string emailAddress);

        Task SaveCreditCardAsync(string emailAddress, CreditCardPaymentOption creditCardPaymentOption);

        /// <summary>
        /// Takes the wallet option id together with whether that option is the default, so callers
        /// pass the option's current default flag.
        /// </summary>
        Task RemovePaymentOptionAsync(string emailAddress, int walletOptionId, bool isDefault);

        Task SetPrimaryCreditCardAsync(string emailAddress, CreditCardPaymentOption creditCard);

        Task<Voucher> GetVoucherAsync(string voucherNumber, string currencyCode);

        Task<GiftCard> GetGiftCardAsync(string giftCardNumber, string currencyCode);

        Task AddGiftCardAsync(string emailAddress, string number);

        Task<MasterPassAppAuthentication> GetMasterPassAppAuthenticationAsync(string callbackUrl);
    }
}
