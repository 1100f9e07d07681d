/*
 * Write-only view for one reservation history row: course, date, time and golfers, thumbnail, and
 * cancelled and past flags.
 */
namespace CyleRa.Checkout.Service
{
    public interface IReservationHistoryItemView
    {
        string CourseName { set; }

        bool IsCancelled { set; }

        string Date { set; }

        string TimeGolfer { set; }

        string ThumbImagePath { set; }

        bool IsPast { set; }
    }
}
