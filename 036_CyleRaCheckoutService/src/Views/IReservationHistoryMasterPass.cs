/*
 * Sets the MasterPass text shown in reservation history.
 */
namespace CyleRa.Checkout.Service.Views
{
	public interface IReservationHistoryMasterPass
	{
		string MasterPassCopy { set; }
	}
}
