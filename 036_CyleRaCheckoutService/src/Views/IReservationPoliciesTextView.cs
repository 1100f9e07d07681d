/*
 * Sets the policies text for a reservation.
 */
namespace CyleRa.Checkout.Service.Views
{
	public interface IReservationPoliciesTextView
	{
        string PoliciesText { set; }
	}
}
