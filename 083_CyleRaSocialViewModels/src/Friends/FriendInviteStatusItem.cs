/*
 * Presents one invitee of a reservation invite for display, reading every value from the wrapped
 * ReservationInviteDetail at the time it is read. A negative profile id marks an invite sent by
 * email: the name is shown lower-cased and the location is replaced by the invite-by-email text.
 * Opening details or the profile runs callbacks supplied by the creator, and the item never takes
 * part in selection.
 */
using System;
using Cylera.Social.Model;
using CyleRa.Social.Media;
using CyleRa.Social.ViewModels.Utils;

namespace CyleRa.Social.ViewModels.Friends
{
    public class FriendInviteStatusItem : IFriendInviteStatusItem
    {
        protected ReservationInviteDetail reservationDetail;
        protected Action showFriendDetailsAction;
        protected Action showFriendProfileAction;

        public IBitmapPhotoRepository BitmapPhotoRepository { get; }

        public FriendInviteStatusItem(ReservationInviteDetail reservationDetail,
            Action showFriendDetailsAction,
            Action showFriendProfileAction,
            IBitmapPhotoRepository bitmapPhotoRepository)
        {
            this.reservationDetail = reservationDetail;
            this.showFriendDetailsAction = showFriendDetailsAction;
            this.showFriendProfileAction = showFriendProfileAction;
            BitmapPhotoRepository = bitmapPhotoRepository;
        }

        public long ProfileId
        {
            get
            {
                // A missing detail or invitee gives 0, which is not negative and so is not treated
                // as an email invite.
                return this.reservationDetail?.InviteeProfile?.ProfileId ?? 0;
            }
        }        

        public string FullName
        {
            get
            {
                // FormatFullName(true) is used in both branches; the email branch only lower-cases
                // the result.
                if(!IsByEmail)
                {
                    return this.reservationDetail?.InviteeProfile?.FormatFullName(true);
                }
                else
                {
                    return this.reservationDetail?.InviteeProfile?.FormatFullName(true).ToLower();                    
                }
            }
        }

        public string FullNameInitials
        {
            get
            {
                return this.reservationDetail?.InviteeProfile?.FormatNameInitials();
            }
        }

        public string UserImageUrl
        {
            get
            {
                // The avatar path may be null when there is no invitee; the repository turns it
                // into a web URL.
                return this.BitmapPhotoRepository?.GetPhotoWebUrl(this.reservationDetail?.InviteeProfile?.AvatarUrl);
            }
        }

        public string FormattedLocation
        {
            get
            {
                if (!IsByEmail)
                {
                    return this.reservationDetail?.InviteeProfile?.Location?.FormatLocation();
                }
                else
                {
                    return CommonText.InviteByEmail;
                }
            }
        }

        public ReservationInviteStatus? InviteStatus
        {
            get
            {
                return this.reservationDetail?.Status;
            }
        }

        public bool IsByEmail
        {
            get
            {
                // Example: id -5 is an email invite; ids 0 and 42 are regular profiles.
                return ProfileId < 0;
            }
        }

        public bool IsSelecting
        {
            get
            {
                // Always false, unlike FriendItem, which reports true.
                return false;
            }
        }

        public void ShowFriendDetails()
        {
            this.showFriendDetailsAction?.Invoke();
        }

        /// <summary>
        /// For this item the main action opens the friend's profile.
        /// </summary>
        public void InvokeMainAction()
        {
            ShowFriendProfile();
        }

        public void ShowFriendProfile()
        {
            this.showFriendProfileAction?.Invoke();
        }
    }
}
