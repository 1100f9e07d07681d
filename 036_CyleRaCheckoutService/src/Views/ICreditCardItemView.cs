/*
 * One card row. The card and selection state are read-write; brand, last four digits, expiration
 * and expired text are only set.
 */
using CyleRa.Checkout.Model.PayOption;
using CyleRa.Checkout.Service.Model;

namespace CyleRa.Checkout.Service.Views
{
	public interface ICreditCardItemView
	{
		CreditCardPaymentOption CreditCard { get; set; }

		CreditCardType CreditCardType { set; }
		string CreditCardLastFour { set; }
		string Expiration { set; }

		string IsExpiredText { set; }

		bool IsSelected { get; set; }
	}
}
