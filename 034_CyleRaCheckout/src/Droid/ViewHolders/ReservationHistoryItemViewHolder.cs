/*
 * Shows one reservation history row with the course image, name, date and either the time and
 * golfers or a cancelled label. Clicking the row raises AdapterPositionSelectEvent with the
 * holder's current adapter position.
 */
using AndroidX.RecyclerView.Widget;
using Android.Views;
using Android.Widget;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Views;
using CyleRa.Mobile.ImageService;
using CyleRa.Mobile.NetworkImage.Droid;
using Cylera.Mobile.Services.Common.EventArguments;
using System;

namespace CyleRa.Checkout.Droid.ViewHolders
{
    public class ReservationHistoryItemViewHolder : RecyclerView.ViewHolder, IReservationHistoryItemView
    {
        /// <summary>
        /// Raised with a null sender; the position comes from AdapterPosition when the click
        /// happens, so it stays correct after the list moves items.
        /// </summary>
        public EventHandler<IntEventArgs> AdapterPositionSelectEvent;

        private readonly NetworkImageView courseImageView;
        private readonly TextView courseView;
        private readonly TextView cancelledView;
        private readonly TextView dateView;
        private readonly TextView timeGolferView;

        public ReservationHistoryItemViewHolder(View view, IBitmapImageService imageService) : base(view)
        {
            var image = view.FindViewById<ImageView>(Resource.Id.course_image);
            courseView = view.FindViewById<TextView>(Resource.Id.course_name);
            cancelledView = view.FindViewById<TextView>(Resource.Id.cancelled);
            dateView = view.FindViewById<TextView>(Resource.Id.date);
            timeGolferView = view.FindViewById<TextView>(Resource.Id.time_and_golfers);
            courseImageView = new NetworkImageView(image, imageService, Resource.Drawable.course_img_placeholder);

            view.Click += (sender, e) =>
            {
                AdapterPositionSelectEvent?.Invoke(null, new IntEventArgs(AdapterPosition));
            };
        }

        public string CourseName
        {
            set => courseView.Text = value;
        }

        public bool IsCancelled
        {
            get => cancelledView.Visibility == ViewStates.Visible;
            // A cancelled row shows the cancelled label in place of the time and golfer line, and
            // the getter reads that state from the label's visibility.
            set
            {
                // The text is set only when cancelling; hiding the label does not clear it.
                if (value) cancelledView.Text = ReservationHistoryResource.Cancelled;
                cancelledView.Visibility = value ? ViewStates.Visible : ViewStates.Gone;
                timeGolferView.Visibility = value ? ViewStates.Gone : ViewStates.Visible;
            }
        }

        public string Date
        {
            set => dateView.Text = value;
        }

        public string TimeGolfer
        {
            set => timeGolferView.Text = value;
        }

        public string ThumbImagePath
        {
            set =>  courseImageView.LoadImage(value);
        }

        public bool IsPast
        {
            // Past reservations hide the course image entirely.
            set => courseImageView.View.Visibility = value ? ViewStates.Gone : ViewStates.Visible;
        }
    }
}
