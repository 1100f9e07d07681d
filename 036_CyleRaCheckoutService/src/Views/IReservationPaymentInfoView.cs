/*
 * Sets the payment information text for a reservation.
 */
namespace CyleRa.Checkout.Service.Views
{
	public interface IReservationPaymentInfoView
	{
        string PaymentInformationText { set; }
	}
}
