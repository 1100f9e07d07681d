/*
 * Adds Apple Pay visibility to the shared payment screen.
 */
namespace CyleRa.Checkout.Service.Views
{
	public interface IPaymentManageriOSScreen : IPaymentManagerScreen
	{
		bool IsApplePayVisible { set; }
	}
}
