/*
 * Write-only fields for one reservation history row, all strings except the cancelled flag.
 */
namespace CyleRa.Checkout.Service.Views
{
	public interface IReservationHistoryDetail
	{
        string CourseName { set; }
	    bool IsCancelled { set; }
	    string Date { set; }
		string TimeGolfer { set; }
	    string GolferCount { set; }
	    string FriendCount { set; }
	    string CourseAddress { set; }
		string ConfirmationNumber { set; }
	}
}
