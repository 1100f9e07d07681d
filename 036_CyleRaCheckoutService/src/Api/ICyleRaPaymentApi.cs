/*
 * Declares a Refit client for wallet, balance history and payment-option calls keyed by the
 * customer email in the path, plus voucher, gift card and MasterPass lookups. Save and remove
 * share the PaymentOptionBase body type and differ only by route, with remove marked by
 * action=remove in the query.
 */
using CyleRa.Checkout.Model;
using CyleRa.Checkout.Model.Pay;
using CyleRa.Checkout.Model.PayOption;
using System.Threading.Tasks;
using Refit;
using System.Collections.Generic;

namespace CyleRa.Checkout.Service.Api
{
	public interface ICyleRaPaymentApi
	{
		[Get("/api/v{api-version}/checkouts/users/{customerEmail}/wallet")]
		Task<Wallet> GetWallet(string customerEmail);

		[Get("/api/v{api-version}/checkouts/users/{customerEmail}/accountbalance/history")]
		Task<List<AccountBalanceHistory>> GetAccountBalanceHistory(string customerEmail);

		/// <summary>
		/// Returns a bare Task, so the caller learns only whether the request succeeded; the saved
		/// option is not returned.
		/// </summary>
		[Post("/api/v{api-version}/checkouts/users/{customerEmail}/payment?channelid={channelid}")]
		Task SavePaymentOption(string customerEmail, string channelid, [Body] PaymentOptionBase paymentOption);

		[Post("/api/v{api-version}/checkouts/users/{customerEmail}/payment/options?action=remove&channelid={channelid}")]
		Task RemovePaymentOption(string customerEmail, string channelid, [Body] PaymentOptionBase paymentOption);

		[Post("/api/v{api-version}/checkouts/users/{customerEmail}/payment/card/primary")]
		Task SetCreditCardAsPrimary(string customerEmail, [Body] CreditCardPaymentOption creditCard);

		[Get("/api/v{api-version}/checkouts/vouchers/{number}")]
		Task<Voucher> GetVoucher(string number);

		[Get("/api/v{api-version}/checkouts/giftcards/{number}")]
		Task<GiftCard> GetGiftCard(string number);

		[Get("/api/v{api-version}/checkouts/masterpass?callbackurl={callbackUrl}")]
		Task<MasterPassAppAuthentication> GetMasterPassAppAuthentication(string callbackUrl);
	}
}
