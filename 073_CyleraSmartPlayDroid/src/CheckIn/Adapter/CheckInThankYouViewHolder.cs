/*
 * Binds the check-in confirmation row from a CheckInConfirmationReservationItem. The confirmation
 * number, facility, date and time, golfers checked in, payment info and amount each go to their
 * own label, and a fixed paid caption fills the total label. Every label goes through
 * SetTextViewContent, which hides it when its text is blank, so missing fields drop out of the
 * layout. The decorative fringe images at the top and bottom are set on each bind.
 */
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Cylera.Smart.Play.ViewModels.PayAndCheckIn;
using SysConsts = Cylera.Smart.Play.ViewModels.Utils.CommonText;
using Android.Views.Animations;
using Android.Widget;
using System.Timers;
using Android.OS;
using Android.Graphics;

namespace Cylera.Smart.Play.Droid.CheckIn.Adapter
{
    public class CheckInThankYouViewHolder : RecyclerView.ViewHolder
    {
        protected ImageView _topFringeImage;
        protected ImageView _bottomFringeImage;
        protected TextView _confirmationLabel;
        protected TextView _facilityLabel;
        protected TextView _reservationDetailsLabel;
        protected TextView _golfersLabel;
        protected TextView _totalLabel;
        protected TextView _paymentInfoLabel;
        protected TextView _amountLabel;

        /// <inheritdoc/>
        public CheckInThankYouViewHolder(View itemView) : base(itemView)
        {
            _topFringeImage = itemView.FindViewById<ImageView>(Resource.Id.topFringeImage);
            _bottomFringeImage = itemView.FindViewById<ImageView>(Resource.Id.bottomFringeImage);

            _confirmationLabel = itemView.FindViewById<TextView>(Resource.Id.confirmationLabel);
            _facilityLabel = itemView.FindViewById<TextView>(Resource.Id.facilityLabel);
            _reservationDetailsLabel = itemView.FindViewById<TextView>(Resource.Id.reservationDetailsLabel);
            _golfersLabel = itemView.FindViewById<TextView>(Resource.Id.golfersLabel);
            _totalLabel = itemView.FindViewById<TextView>(Resource.Id.totalLabel);
            _paymentInfoLabel = itemView.FindViewById<TextView>(Resource.Id.paymentInfoLabel);
            _amountLabel = itemView.FindViewById<TextView>(Resource.Id.amountLabel);
        }

        /// <summary>
        /// writes UI renderer with the item data
        /// </summary>
        public virtual void SetUi(CheckInConfirmationReservationItem item)
        {
            // With a null item every item? lookup yields null, so these labels are hidden instead
            // of the bind throwing.
            SetTextViewContent(_confirmationLabel, item?.ConfirmationNumberFormatted);
            SetTextViewContent(_facilityLabel, item?.FacilityName);
            SetTextViewContent(_reservationDetailsLabel, item?.DateTimeString);
            SetTextViewContent(_golfersLabel, item?.GolfersCheckedInText);

            // The caption is a shared constant rather than item data, so this label stays visible
            // even when the item is null.
            SetTextViewContent(_totalLabel, SysConsts.CheckInPaid);
            SetTextViewContent(_paymentInfoLabel, item?.PaymentInfo);
            SetTextViewContent(_amountLabel, item?.AmountPaid);

            // These images do not depend on the item and are set again every time the holder is
            // bound.
            _topFringeImage.SetImageResource(Resource.Drawable.ic_confirmation_fringe_top);
            _bottomFringeImage.SetImageResource(Resource.Drawable.ic_confirmation_fringe_bottom);
        }

        /// <summary>
        /// Unsafe string assignment to a TextView. If content is empty, TextView is hidden, otherwise TextView is shown
        /// </summary>
        private void SetTextViewContent(TextView textView, string content)
        {
            // Gone rather than Invisible, so a blank field takes no room. For example, an item
            // with a null PaymentInfo and an AmountPaid of "12.00" hides the payment line and
            // shows only the amount.
            textView.Visibility = string.IsNullOrWhiteSpace(content) ? ViewStates.Gone : ViewStates.Visible;
            textView.Text = content;
        }
    }
}
