/*
 * Row implementing IReservationCancelModifyView: its cancel button raises OnUserActionEvent with
 * the CancelReservation key and a null sender, and its text setters show or hide the button and
 * message by their content.
 */
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Android.Widget;
using CyleRa.Checkout.Model.Reservation;
using CyleRa.Checkout.Service.Views;
using System;
using Cylera.Mobile.Services.Common.EventArguments;
using CyleRa.Checkout.Service;

namespace CyleRa.Checkout.Droid.ViewHolders
{
    public class ReservationDetailModifyCancelViewHolder : RecyclerView.ViewHolder, IReservationCancelModifyView
    {
        private readonly TextView CancelButton;
        private readonly TextView MessageView;
        public event EventHandler<StringEventArgs> OnUserActionEvent;

        public ReservationDetailModifyCancelViewHolder(View view) : base(view)
        {
            CancelButton = view.FindViewById<TextView>(Resource.Id.cancel_button);
            MessageView = view.FindViewById<TextView>(Resource.Id.cancel_modify_text);

            // Shared helper that raises OnUserActionEvent for a given action key; only the cancel
            // button is wired to it here.
            var triggerUserAction = new Action<string>((key) => {
                OnUserActionEvent?.Invoke(null, new StringEventArgs(key));
            });

            CancelButton.Click += (b, e) => triggerUserAction(CheckoutActionKey.CancelReservation);
        }

        public void EnableActions(bool enable)
        {
        }

        /// <summary>
        /// Null or whitespace text collapses the view with Gone, so an empty CancelText removes the
        /// button from the layout.
        /// </summary>
        protected void UpdateView(TextView view, string s)
        {
            view.Text = s;
            view.Visibility = string.IsNullOrWhiteSpace(s) ? ViewStates.Gone : ViewStates.Visible;
        }

        public string CancelText { set => UpdateView(CancelButton, value); }
        public string MessageText { set => UpdateView(MessageView, value); }
        public string ModifyText { get; set; }
    }
}
