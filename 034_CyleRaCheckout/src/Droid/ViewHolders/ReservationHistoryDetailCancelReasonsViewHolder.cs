/*
 * Row showing one cancellation reason as text and raising OnCancellationReasonSelectEvent with
 * that reason's id when tapped.
 */
using System;
using Android.Views;
using Android.Widget;
using Cylera.Mobile.Services.Common.EventArguments;
using CyleRa.Checkout.Model.Reservation;

namespace CyleRa.Checkout.Droid.ViewHolders
{
    public class ReservationHistoryDetailCancelReasonsViewHolder : SingleViewHolder<TextView>
    {
        public EventHandler<IntEventArgs> OnCancellationReasonSelectEvent;

        public CancellationReason CancellationReason { get; set; }

        /// <summary>
        /// The click reads CancellationReason at tap time, so it reports the reason from the latest
        /// Bind; a view that is not a TextView reaches the base as null through the as cast.
        /// </summary>
        public ReservationHistoryDetailCancelReasonsViewHolder(View view) : base(view as TextView)
        {
            view.Click += (b, e) =>
            {
                OnCancellationReasonSelectEvent?.Invoke(null, new IntEventArgs(CancellationReason.CancellationReasonId));
            };
        }

        public void Bind(CancellationReason reason)
        {
            this.CancellationReason = reason;
            View.Text = reason.Description;
        }
    }
}
