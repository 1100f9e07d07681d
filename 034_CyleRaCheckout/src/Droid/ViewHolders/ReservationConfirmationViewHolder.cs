/*
 * Implements IReservationConfirmationView over a row with a thank-you label and a confirmation
 * number; the write-only properties push text and color straight into those two views.
 */
using System;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Checkout.Service.Views;

namespace CyleRa.Checkout.Droid.ViewHolders
{
    public class ReservationConfirmationViewHolder : RecyclerView.ViewHolder, IReservationConfirmationView
    {
        private readonly TextView ConfirmView;
        private readonly TextView NumberView;

        public ReservationConfirmationViewHolder(View view) : base(view)
        {
            ConfirmView = view.FindViewById<TextView>(Resource.Id.thank_you);
            NumberView = view.FindViewById<TextView>(Resource.Id.confirmation_number);
        }

        public string ThankYouText { set => ConfirmView.Text = value; }
        public string ConfirmationNumber { set => NumberView.Text = value; }
        public Android.Graphics.Color NumberColor { set => NumberView.SetTextColor(value); }
        /// <summary>
        /// ButtonAction and LabelText are only stored; nothing in this class reads or displays
        /// them.
        /// </summary>
        public Action<string> ButtonAction { get; set; }
        public string LabelText { get; set; }
    }
}
