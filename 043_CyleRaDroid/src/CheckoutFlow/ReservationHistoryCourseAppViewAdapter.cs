/*
 * Builds reservation history rows for the course app. It replaces view holder creation for item
 * rows only: each one gets the image service, a dark text style on its date and time label, and a
 * selection handler. Every other view type is created by the base adapter.
 */
using Android.Views;
using Android.Widget;
using CyleRa.Checkout.Droid.ReservationHistory;
using CyleRa.Checkout.Droid.ViewHolders;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.Mobile.ImageService;
using AndroidX.RecyclerView.Widget;
using Cylera.Mobile.Services.Common.EventArguments;

namespace CyleRa.Droid.CheckoutFlow
{
    public class ReservationHistoryCourseAppViewAdapter : ReservationHistoryViewAdapter
    {
        /// <summary>
        /// The same service passed to the base constructor, kept here so each item view holder can
        /// load images.
        /// </summary>
        private readonly IBitmapImageService _imageService;

        public ReservationHistoryCourseAppViewAdapter(IBitmapImageService imageService) : base(imageService)
        {
            _imageService = imageService;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // Only item rows are built here; headers and any other view type come from
            // base.OnCreateViewHolder.
            if (IsItemType(viewType))
            {
                var reservationHistoryView = LayoutInflater.From(parent.Context)
                    .Inflate(Resource.Layout.ReservationHistoryItem, parent, false);
                var vh = new ReservationHistoryItemViewHolder(reservationHistoryView, _imageService);
                TextViewStyles.SetDarkStyle(vh.ItemView.FindViewById<TextView>(Resource.Id.reservation_date_time));
                // Routes a tap on a row to the base adapter's OnAdapterPositionSelect, which
                // reports the selected position.
                vh.AdapterPositionSelectEvent += OnAdapterPositionSelect;
                return vh;
            }
            return base.OnCreateViewHolder(parent, viewType);
        }
    }
}
