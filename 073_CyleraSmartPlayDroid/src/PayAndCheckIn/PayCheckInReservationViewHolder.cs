/*
 * Binds a reservation row: the day name goes in the title, the formatted date in the subtitle, and
 * the formatted time on the right. The views are found once in the constructor, and SetUi only
 * copies text into them.
 */
using AndroidX.RecyclerView.Widget;
using Cylera.Smart.Play.Droid.Extensions;
using Cylera.Smart.Play.ViewModels.PayAndCheckIn;
using Android.App;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using CyleRa.Mobile.AppStyle.Droid;

namespace Cylera.Smart.Play.Droid.PayAndCheckIn
{
    public class PayCheckInReservationViewHolder:RecyclerView.ViewHolder
    {
        protected TextView titleTextView;
        protected TextView subtitleTextView;
        protected TextView rightTitleTextView;
        public PayCheckInReservationViewHolder(View itemView) : base(itemView)
        {
            titleTextView = itemView.FindViewById<TextView>(Resource.Id.titleTextView);
            subtitleTextView = itemView.FindViewById<TextView>(Resource.Id.subtitleTextView);;
            rightTitleTextView = itemView.FindViewById<TextView>(Resource.Id.rightTitleTextView);
        }
        /// <summary>
        /// The item is dereferenced directly, so a null item throws.
        /// </summary>
        public virtual void SetUi(PayCheckInReservationItem item)
        {
            titleTextView.Text = item.DayOfTheWeekName;
            subtitleTextView.Text = item.DateFormatted;
            rightTitleTextView.Text = item.TimeFormatted;
        }
    }
}
