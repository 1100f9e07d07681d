using System;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Checkout.Droid.ViewHolders;
using CyleRa.Checkout.Model.Reservation;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Util;
using CyleRa.Mobile.ImageService;
using Cylera.Mobile.Services.Common.EventArguments;

namespace CyleRa.Checkout.Droid.ReservationHistory
{
    /// <summary>
    /// The reservation history list: the upcoming reservations under their header, then the past
    /// ones under theirs, in the order the manager sorted them (upcoming first).
    /// </summary>
    public class ReservationHistoryViewAdapter : RecyclerView.Adapter
    {
        protected const int HeaderType = 0;
        protected const int ItemType = 1;

        public event EventHandler<ReservationEventArgs> ReservationSelectEvent;

        private readonly IBitmapImageService imageService;

        public ReservationHistoryViewAdapter(IBitmapImageService imageService)
        {
            this.imageService = imageService;
        }

        public ReservationConfirmationCollection History { get; set; }

        private int UpcomingCount => History?.UpcomingReservationsCount ?? 0;

        private int PastCount => History?.PastReservationCount ?? 0;

        public override int ItemCount => (UpcomingCount > 0 ? 1 + UpcomingCount : 0) + (PastCount > 0 ? 1 + PastCount : 0);

        protected bool IsItemType(int viewType) => viewType == ItemType;

        public override int GetItemViewType(int position) => GetReservationIndex(position) < 0 ? HeaderType : ItemType;

        /// <summary>
        /// Index in History.Reservations of the row at a position; -1 for a header row.
        /// </summary>
        protected int GetReservationIndex(int position)
        {
            if (UpcomingCount > 0)
            {
                if (position == 0) return -1;
                if (position <= UpcomingCount) return position - 1;
                position -= 1 + UpcomingCount;
            }
            return position == 0 ? -1 : UpcomingCount + position - 1;
        }

        protected ReservationConfirmation GetReservation(int position)
        {
            var index = GetReservationIndex(position);
            var reservations = History?.Reservations;
            return index >= 0 && reservations != null && index < reservations.Length ? reservations[index] : null;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var inflater = LayoutInflater.From(parent.Context);
            if (IsItemType(viewType))
            {
                var vh = new ReservationHistoryItemViewHolder(inflater.Inflate(Resource.Layout.item_reservation_history, parent, false), imageService);
                vh.AdapterPositionSelectEvent += OnAdapterPositionSelect;
                return vh;
            }
            return new SingleViewHolder<View>(inflater.Inflate(Resource.Layout.item_section_header_checkout_module, parent, false));
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var reservation = GetReservation(position);
            if (reservation != null)
            {
                ReservationHistoryUiUtil.SetHistoryItemUi(holder as IReservationHistoryItemView, reservation);
            }
            else
            {
                // The first header is the upcoming one when there are upcoming reservations.
                var isUpcoming = position == 0 && UpcomingCount > 0;
                holder.ItemView.FindViewById<TextView>(Resource.Id.section_header_checkout_text_view).Text = ReservationHistoryResource.HistoryHeaderText(isUpcoming);
            }
        }

        protected void OnAdapterPositionSelect(object sender, IntEventArgs args)
        {
            var reservation = GetReservation(args.Value);
            if (reservation != null)
            {
                ReservationSelectEvent?.Invoke(this, new ReservationEventArgs(reservation.ReservationID, reservation.IsSanitized));
            }
        }
    }
}
