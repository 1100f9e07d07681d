/*
 * Declares the Refit contract for a customer's stored payment data and payment lookups: wallet
 * reads and changes, account balance history, primary-card selection, voucher and gift card lookup
 * by number, and MasterPass app initialization. Wallet and balance calls put the email in the path
 * and carry CustomerTokenHeader. The voucher, gift card and MasterPass calls carry no such mark.
 */
using Refit;
using System.Threading.Tasks;
using System.Collections.Generic;
using CyleRa.Mobile.Services.MessageHandler.Refit;
using CyleRa.Checkout.Service;

namespace CyleRa.Checkout.Service.Refit
{
    using CyleRa.Checkout.Service.Api;
    using CyleRa.Checkout.Model;
    using CyleRa.Checkout.Model.PayOption;
    using CyleRa.Checkout.Model.Pay;

    [Headers("Accept: application/json", "AdvancedErrorCodes: true")]
    public interface ICyleRaPaymentApiRefit : ICyleRaPaymentApi
    {
        [Get("/rest/customers/{customerEmail}/wallet")]
        [CyleRa.Mobile.Services.MessageHandler.Refit.CustomerTokenHeader]
        new Task<CyleRa.Checkout.Model.Wallet> GetWallet(string customerEmail);
        [Get("/rest/customers/{customerEmail}/account-balance-history")]
        [CyleRa.Mobile.Services.MessageHandler.Refit.CustomerTokenHeader]
        new Task<System.Collections.Generic.List<CyleRa.Checkout.Model.AccountBalanceHistory>> GetAccountBalanceHistory(string customerEmail);
        /// <summary>
        /// channelid is not in the route, so it is sent as a query parameter, and the payment
        /// option goes in the body. RemovePaymentOption uses the same route and arguments with
        /// DELETE.
        /// </summary>
        [Post("/rest/customers/{customerEmail}/wallet")]
        [CyleRa.Mobile.Services.MessageHandler.Refit.CustomerTokenHeader]
        new Task SavePaymentOption(string customerEmail, string channelid, [Body(BodySerializationMethod.Default)] CyleRa.Checkout.Model.PayOption.PaymentOptionBase paymentOption);
        [Delete("/rest/customers/{customerEmail}/wallet")]
        [CyleRa.Mobile.Services.MessageHandler.Refit.CustomerTokenHeader]
        new Task RemovePaymentOption(string customerEmail, string channelid, [Body(BodySerializationMethod.Default)] CyleRa.Checkout.Model.PayOption.PaymentOptionBase paymentOption);
        /// <summary>
        /// Posts the CreditCardPaymentOption as the body, with the email in the path and no channel
        /// argument.
        /// </summary>
        [Post("/rest/customers/{customerEmail}/wallet/creditcard/setprimary")]
        [CyleRa.Mobile.Services.MessageHandler.Refit.CustomerTokenHeader]
        new Task SetCreditCardAsPrimary(string customerEmail, [Body(BodySerializationMethod.Default)] CyleRa.Checkout.Model.PayOption.CreditCardPaymentOption creditCard);
        [Get("/rest/lookups/vouchers/{number}")]
        new Task<CyleRa.Checkout.Model.Pay.Voucher> GetVoucher(string number);
        [Get("/rest/lookups/gift-cards/{number}")]
        new Task<CyleRa.Checkout.Model.Pay.GiftCard> GetGiftCard(string number);
        /// <summary>
        /// This route has no /rest prefix; callbackUrl is sent as the callbackurl query parameter.
        /// </summary>
        [Get("/masterpass/checkout/initialization")]
        new Task<CyleRa.Checkout.Model.MasterPassAppAuthentication> GetMasterPassAppAuthentication([AliasAs("callbackurl")] string callbackUrl);
    }
}
