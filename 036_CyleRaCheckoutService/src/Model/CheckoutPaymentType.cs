/*
 * Payment methods checkout can show, with None as the default value 0.
 */
namespace CyleRa.Checkout.Service.Model
{
	public enum CheckoutPaymentType
	{
		None,
		CreditCard,
		MasterPass,
		ApplePay,
		PayPal,
	}
}
