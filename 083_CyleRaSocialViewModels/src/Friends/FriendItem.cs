/*
 * Represents one friend in a selectable list. The status is pulled from a supplied function on
 * every read, so it follows whatever state the owner keeps. Selection is stored as the tick time
 * it happened, which lets callers order selected items. The main action, checking, details and
 * profile display all run callbacks passed in by the creator. A negative profile id marks an email
 * contact, shown with a lower-cased name and the invite-by-email text instead of a location.
 */
using System;
using Cylera.Social.Model;
using CyleRa.Social.Media;
using CyleRa.Social.ViewModels.Utils;

namespace CyleRa.Social.ViewModels.Friends
{
    public class FriendItem : IFriendInviteStatusItem
    {
        protected Action checkOrUncheckAction;
        protected Action showFriendDetailsAction;
        protected Action deleteAction;
        protected Action showFriendProfileAction;
        protected Func<FriendItemStatus> getStatusFun;

        public IBitmapPhotoRepository BitmapPhotoRepository { get; }

        public ProfileDetails ProfileDetails { get; }

        public FriendItem(ProfileDetails profileDetails,
            Action checkOrUncheckAction,
            Action showFriendDetailsAction,
            Action deleteAction,
            Action showFriendProfileAction,
            Func<FriendItemStatus> getStatusFun,
            IBitmapPhotoRepository bitmapPhotoRepository)
        {
            this.ProfileDetails = profileDetails;

            this.checkOrUncheckAction = checkOrUncheckAction;
            this.showFriendDetailsAction = showFriendDetailsAction;
            this.deleteAction = deleteAction;
            this.showFriendProfileAction = showFriendProfileAction;
            this.getStatusFun = getStatusFun;
            BitmapPhotoRepository = bitmapPhotoRepository;
        }

        public string FullName
        {
            get
            {
                if (!IsByEmail)
                {
                    return ProfileDetails?.FormatFullName();
                }
                else
                {
                    return ProfileDetails?.FormatFullName().ToLower();
                }
            }
        }

        public string FullNameInitials
        {
            get
            {
                return ProfileDetails?.FormatNameInitials();
            }
        }

        public string UserImageUrl
        {
            get
            {
                return this.BitmapPhotoRepository?.GetPhotoWebUrl(this.ProfileDetails?.AvatarUrl);
            }
        }

        public string FormattedLocation
        {
            get
            {
                if (!IsByEmail)
                {
                    return ProfileDetails?.Location?.FormatLocation();
                }
                else
                {
                    return CommonText.InviteByEmail;
                }
            }
        }

        /// <summary>
        /// Computed anew on each read, never cached; null when no status function was given.
        /// </summary>
        public FriendItemStatus? Status
        {
            get
            {
                return this.getStatusFun?.Invoke();
            }
        }

        /// <summary>
        /// Not derived from the profile; set by whoever builds or updates the item.
        /// </summary>
        public ReservationInviteStatus? InviteStatus { get; set; }

        public bool IsByEmail
        {
            get
            {
                // Negative ids mark email contacts, as in FriendInviteStatusItem.
                return this.ProfileDetails.ProfileId < 0;
            }
        }

        /// <summary>
        /// Holds DateTime.Now.Ticks from the moment of selection, or null when unselected;
        /// comparing two values shows which item was picked first.
        /// </summary>
        public long? SelectedTimeTicks { get; protected set; }

        public bool IsSelected
        {
            get
            {
                return SelectedTimeTicks != null;
            }
        }

        /// <summary>
        /// Toggles selection: a selected item gets null, and an unselected item gets the current
        /// tick count, so selecting again later records a newer time.
        /// </summary>
        public void SelectOrDeselect()
        {
            if (IsSelected)
            {
                SelectedTimeTicks = null;
            }
            else
            {
                SelectedTimeTicks = DateTime.Now.Ticks;
            }
        }

        public bool IsSelecting
        {
            get
            {
                // Always true, so views treat this item as one that takes part in selection.
                return true;
            }
        }

        /// <summary>
        /// Only runs the callback; it does not change SelectedTimeTicks itself, which
        /// SelectOrDeselect handles.
        /// </summary>
        public void CheckOrUncheck()
        {
            this.checkOrUncheckAction?.Invoke();
        }

        /// <summary>
        /// For this item the main action is the delete callback, whereas FriendInviteStatusItem
        /// opens the profile.
        /// </summary>
        public void InvokeMainAction()
        {
            this.deleteAction?.Invoke();
        }

        public void ShowFriendProfile()
        {
            this.showFriendProfileAction?.Invoke();
        }

        public void ShowFriendDetails()
        {
            this.showFriendDetailsAction?.Invoke();
        }
    }
}
