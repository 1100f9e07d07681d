/*
 * Card details form exposing the entered card as a CreditCardPaymentOption. Month, year, name and
 * number can be read back; hints, expiration text and edit mode are only set.
 */
using CyleRa.Checkout.Model.PayOption;

namespace CyleRa.Checkout.Service.Views
{
	public interface ICreditCardInformationScreen
	{
		CreditCardPaymentOption CreditCard { get; }

		int ExpirationMonth { get; set; }
		int ExpirationYear { get; set; }
		bool IsEditingCard { set; }

		string NameOnCardHint { set; }
        string CardNumberHint { set; }
        string ExpirationHint { set; }

		string NameOnCardText { get; set; }
		string CardNumberText { get; set; }
		string ExpirationText { set; }
	}
}
