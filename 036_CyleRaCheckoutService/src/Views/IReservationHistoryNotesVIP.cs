/*
 * Sets the VIP notes description text in reservation history.
 */
namespace CyleRa.Checkout.Service.Views
{
	public interface IReservationHistoryNotesVIP
	{
		string TextDescription { set; }
	}
}
