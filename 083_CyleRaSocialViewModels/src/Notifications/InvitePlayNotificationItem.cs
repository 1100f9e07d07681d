/*
 * Presents a reservation invite as a notification row. Every display value is derived on demand
 * from the held invite detail, falling back to null, 0 or false when any link in the invite,
 * reservation or facility chain is missing. Whether the reservation is a group one switches both
 * the title template and the accept button text between pay and play wording. Accept, Reject and
 * Dismiss hand the whole row to their callbacks, so a handler can read InviteId, ReservationId or
 * FacilityId from it. The profile and course commands pass only ids and names.
 */
using Cylera.Social.Model;
using CyleRa.Social.Media;
using CyleRa.Social.ViewModels.Utils;
using System;

namespace CyleRa.Social.ViewModels.Notifications
{
    public class InvitePlayNotificationItem : NotificationItem
    {
        protected ReservationInviteDetail reservationInviteDetail;

        public IBitmapPhotoRepository BitmapPhotoRepository { get; }

        public virtual int InviteId => reservationInviteDetail?.InviteId ?? 0;
        
        public virtual int ReservationId => reservationInviteDetail?.ReservationId ?? 0;

        public virtual int FacilityId => reservationInviteDetail?.ReservationDetail?.FacilityDetail?.Id ?? 0;
        
        /// <summary>
        /// False when the reservation detail is missing, so rows without it get the play wording in
        /// Title and AcceptActionTitle.
        /// </summary>
        public bool IsSplitPayment => reservationInviteDetail?.ReservationDetail?.IsGroupReservation ?? false;

        public string InviterName => reservationInviteDetail?.InviterProfile == null ? null : FormattedTextHelper.FormatFullName(reservationInviteDetail.InviterProfile);
        public string FullNameInitials => reservationInviteDetail?.InviterProfile == null ? null : FormattedTextHelper.FormatNameInitials(reservationInviteDetail.InviterProfile);
        /// <summary>
        /// The chosen template gets InviterName as its only argument, so a group reservation shows
        /// the invite-to-pay text with the inviter's formatted name inserted.
        /// </summary>
        public string Title => string.Format(IsSplitPayment ? CommonText.ReservationTitleInviteToPay : CommonText.ReservationTitleInviteToPlay, InviterName);

        public string UserImageUrl => BitmapPhotoRepository?.GetPhotoWebUrl(reservationInviteDetail?.InviterProfile?.AvatarUrl);

        public string AcceptActionTitle => IsSplitPayment ? CommonText.ReservationActionAcceptInviteToPay : CommonText.ReservationActionAcceptInviteToPlay;
        public string FacilityName => reservationInviteDetail?.ReservationDetail?.FacilityDetail?.Name;
        public string FacilityImageUrl => reservationInviteDetail?.ReservationDetail?.FacilityDetail?.FullSizeImagePath;
        
        public string FormattedDate => FormattedTextHelper.FormatCustomReservationInviteDetail(reservationInviteDetail);
        public string FormattedLocation => reservationInviteDetail?.ReservationDetail?.FacilityDetail?.Address == null ? null : FormattedTextHelper.FormatLocation(reservationInviteDetail.ReservationDetail.FacilityDetail.Address);
        /// <summary>
        /// With 4 players this reads "4 Golfers"; a missing player count formats as an empty
        /// argument, giving " Golfers".
        /// </summary>
        public string FormattedGolfers => String.Format("{0} Golfers", reservationInviteDetail?.ReservationDetail?.Players);

        public float Ratings => GetRatings();

        protected Action<InvitePlayNotificationItem> AcceptAction { get; }
        protected Action<InvitePlayNotificationItem> RejectAction { get; }
        protected Action<InvitePlayNotificationItem> DismissAction { get; }
        protected Action<int, string> ShowCourseDetailsAction { get; }
        protected Action<long> ShowProfileAction { get; }
        
        public InvitePlayNotificationItem(ReservationInviteDetail reservationInviteDetail, 
            Action<InvitePlayNotificationItem> acceptAction, 
            Action<InvitePlayNotificationItem> rejectAction, 
            Action<InvitePlayNotificationItem> dismissAction,
            Action<int, string> showCourseDetailsAction,
            Action<long> showProfileAction,
			IBitmapPhotoRepository bitmapPhotoRepository)
        {
			BitmapPhotoRepository = bitmapPhotoRepository;

            this.reservationInviteDetail = reservationInviteDetail;
            AcceptAction = acceptAction;
            RejectAction = rejectAction;
            DismissAction = dismissAction;
            ShowCourseDetailsAction = showCourseDetailsAction;
            ShowProfileAction = showProfileAction;
        }
        
        /// <summary>
        /// Ratings reads through this virtual method, so subclasses can replace it; the facility's
        /// average rating is narrowed to float, with 0 when no rating exists.
        /// </summary>
        protected virtual float GetRatings()
        {
            return (float) (reservationInviteDetail?.ReservationDetail?.FacilityDetail?.Rating?.AverageRating ?? 0);
        }

        public virtual void ShowProfile()
        {
            // Sends profile id 0 when the inviter profile is absent instead of skipping the
            // callback.
            ShowProfileAction?.Invoke(reservationInviteDetail?.InviterProfile?.ProfileId ?? 0);
        }
        
        public virtual void ShowCourseDetails()
        {
            var course = reservationInviteDetail?.ReservationDetail?.FacilityDetail;
            // Falls back to id 0 and an empty name, so the callback never receives a null name.
            ShowCourseDetailsAction?.Invoke(course?.Id ?? 0, course?.Name ?? string.Empty);
        }
        
        public virtual void Accept()
        {
            AcceptAction?.Invoke(this);
        }
        
        public virtual void Reject()
        {
            RejectAction?.Invoke(this);
        }

        public virtual void Dismiss()
        {
            DismissAction?.Invoke(this);
        }
    }
}
