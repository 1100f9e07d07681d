/*
 * Single-action payment method view: section title, width mode, two sub texts, its
 * CheckoutPaymentType and a required flag.
 */
using CyleRa.Checkout.Service.Model;

namespace CyleRa.Checkout.Service.Views
{
	public interface IPaymentMethodView : ISingleActionView
	{
		string SectionTitle { set; }

		bool UseFullWidthView { set; }

		string SubTextTop { set; }
		string SubTextBottom { set; }

		CheckoutPaymentType PaymentType { set; }

		bool IsPaymentSelectRequired { set; }
	}
}
