/*
 * Shows a tee time's weekday, date and time in three text views. Each setter writes its
 * preformatted string straight through, with no parsing or visibility change.
 */
using System;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Checkout.Service.Model;
using CyleRa.Checkout.Service.Views;

namespace CyleRa.Checkout.Droid.ViewHolders
{
    public class TeeTimeDateViewHolder : RecyclerView.ViewHolder, ITeeTimeDateView
    {
        /// <summary>
        /// Looked up once in the constructor, so every setter writes into the same three views for
        /// the life of the holder.
        /// </summary>
        readonly TextView weekDay, dateView, timeView;

        public TeeTimeDateViewHolder(Android.Views.View view) : base(view)
        {
            weekDay = view.FindViewById<TextView>(Resource.Id.weekday_details);
            dateView = view.FindViewById<TextView>(Resource.Id.date);
            timeView = view.FindViewById<TextView>(Resource.Id.time);
        }

        public string Date
        {
            set => dateView.Text = value;
        }

        public string Time
        {
            set => timeView.Text = value;
        }

        public string DayOfWeek
        {
            set => weekDay.Text = value;
        }
    }
}
