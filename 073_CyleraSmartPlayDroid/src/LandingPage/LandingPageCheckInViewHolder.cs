using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Cylera.Smart.Play.ViewModels.LandingPage.Data;

namespace Cylera.Smart.Play.Droid.LandingPage
{
    /// <summary>
    /// Holder for a check-in row: confirmation number and tee time.
    /// </summary>
    public class LandingPageCheckInViewHolder : RecyclerView.ViewHolder
    {
        TextView confirmationNumber => ItemView.FindViewById<TextView>(Resource.Id.number);
        TextView time => ItemView.FindViewById<TextView>(Resource.Id.time);

        public LandingPageCheckInViewHolder(View itemView) : base(itemView)
        {
        }

        public void SetUi(CheckInCellItem checkInCellItem)
        {
            confirmationNumber.Text = checkInCellItem.ConfirmationNumber;
            time.Text = checkInCellItem.Time;
        }
    }
}
