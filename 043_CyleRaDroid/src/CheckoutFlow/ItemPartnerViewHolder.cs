/*
 * Holds one row of the partner booking table, made of a player name, a reservation number and a
 * copy button. SetData with no player name turns the row into the header, showing the column
 * titles in black. Otherwise the row shows the given data. The copy button passes the reservation
 * text to the callback set through ButtonAction.
 */
using System;
using Android.Graphics;
using Android.Widget;

using AndroidX.RecyclerView.Widget;

using CyleRa.CoursePlay.Droid.Util;
using CyleRa.Model;

namespace CyleRa.Droid.CheckoutFlow
{
    public class ItemPartnerViewHolder : RecyclerView.ViewHolder
    {
        public TextView ReservationNumber;
        public TextView PlayerName;
        private readonly ImageButton CopyButton;
        protected Action<string> _buttonCallback;

        public ItemPartnerViewHolder(Android.Views.View view) : base(view)
        {
            ReservationNumber = view.FindViewById<TextView>(Resource.Id.partner_booking_head_column_reservation);
            PlayerName = view.FindViewById<TextView>(Resource.Id.partner_booking_head_column_player);
            CopyButton = view.FindViewById<ImageButton>(Resource.Id.partner_booking_head_column_button);

            // The text is read when the click happens, so a row bound again by SetData passes its
            // current number, and a header row passes its column title; ButtonAction must be set
            // before the first click.
            this.CopyButton.Click += (sender, e) => { this._buttonCallback(this.ReservationNumber.Text); };
        }

        public Action<string> ButtonAction
        {
            set => this._buttonCallback = value;
        }

        public void SetData(string playerName = null, string reservationNumber = null)
        {
            // A null player name marks the header row, and the reservationNumber argument is then
            // ignored.
            if (playerName == null)
            {
                this.PlayerName.Text = CyleraUiConstant.PartnerBookingPlayerColumnTitle;
                this.ReservationNumber.Text = CyleraUiConstant.PartnerBookingReservationColumnTitle;
                this.PlayerName.SetTextColor(Color.Black);
                this.ReservationNumber.SetTextColor(Color.Black);
                this.PlayerName.SetTypeface(null, TypefaceStyle.Normal);
            }
            else
            {
                this.PlayerName.Text = playerName;
                this.ReservationNumber.Text = reservationNumber;
                // Only the reservation column gets the primary style here; the player name keeps
                // whatever style the view already had.
                this.ReservationNumber.SetPrimaryStyleNoButtons();
            }
        }
    }
}
