using System;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Cylera.Smart.Play.ViewModels.LandingPage.Data;

namespace Cylera.Smart.Play.Droid.LandingPage
{
    /// <summary>
    /// Holder for an upcoming reservation: status, time, number and checked-in players. A group
    /// ready to play shows the ready text; otherwise the check-in action shows while check-in is
    /// open.
    /// </summary>
    public class ReservationInfoViewHolder : RecyclerView.ViewHolder
    {
        ReservationCardInfoItem item;
        TextView status => ItemView.FindViewById<TextView>(Resource.Id.status);
        TextView time => ItemView.FindViewById<TextView>(Resource.Id.time);
        TextView number => ItemView.FindViewById<TextView>(Resource.Id.order_number);
        TextView players => ItemView.FindViewById<TextView>(Resource.Id.golfersLabel);
        TextView readyToPlay => ItemView.FindViewById<TextView>(Resource.Id.btInCourseOrders);
        ImageView readyToPlayImage => ItemView.FindViewById<ImageView>(Resource.Id.btInCourseOrdersImage);
        TextView viewDetails => ItemView.FindViewById<TextView>(Resource.Id.btExpandedWithoutService);
        TextView checkIn => ItemView.FindViewById<TextView>(Resource.Id.btExpandedWithService);

        public ReservationInfoViewHolder(View itemView) : base(itemView)
        {
            viewDetails.Click += (object e, EventArgs l) =>
            {
                item?.ViewDetailsActionClicked();
            };
            checkIn.Click += (object e, EventArgs l) =>
            {
                item?.CheckInActionClicked();
            };
        }

        public void SetUi(ReservationCardInfoItem reservationCardInfoItem)
        {
            item = reservationCardInfoItem;
            status.Text = item.CheckedInStatusText;
            time.Text = item.ReservationTime;
            number.Text = item.ReservationNumber;
            players.Text = item.CheckedInPlayerCount;
            viewDetails.Text = item.ViewDetailsActionText;
            readyToPlay.Text = item.ReadyToPlayText;
            readyToPlay.Visibility = item.IsReadyToPlay ? ViewStates.Visible : ViewStates.Gone;
            readyToPlayImage.Visibility = readyToPlay.Visibility;
            checkIn.Visibility = !item.IsReadyToPlay && item.IsCheckInEnabled ? ViewStates.Visible : ViewStates.Gone;
        }
    }
}
