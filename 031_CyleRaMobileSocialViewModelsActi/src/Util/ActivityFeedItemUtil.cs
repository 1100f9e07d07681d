/*
 * Chooses placeholder initials and a photo address for a feed row. Friend requests and reservation
 * invites use the person's profile, and reservations use the facility. Any other item type, or
 * null, gets null from both methods. Photo addresses come from the view model's GetUserPhotoUrl
 * and GetFacilityPhotoUrl.
 */
using CyleRa.Mobile.Social.ViewModels.ActivityFeed.DataWrappers;

namespace CyleRa.Mobile.Social.ViewModels.ActivityFeed.Util
{
    public static class ActivityFeedItemUtil
    {
        public static string GetPlaceholderInitials(ActivityFeedItem item)
        {
            string initials = null;
            // Branches are tried in order and the first matching type wins, so an item matching
            // several types uses the earliest branch.
            if (item is FriendRequestActivityItem) {
                FriendRequestActivityItem friendReqItem = item as FriendRequestActivityItem;
                initials = ResourceUtil.GetNameInitials(ResourceUtil.GetName(friendReqItem.Profile?.FirstName, friendReqItem.Profile?.LastName));
            } else if (item is ReservationInviteActivityItem) {
                ReservationInviteActivityItem reservationInviteItem = item as ReservationInviteActivityItem;
                initials = ResourceUtil.GetNameInitials(ResourceUtil.GetName(reservationInviteItem.Profile?.FirstName, reservationInviteItem.Profile?.LastName));
            } else if (item is ReservationActivityItem) {
                ReservationActivityItem reservationItem = item as ReservationActivityItem;
                // A null facility name gives null without calling GetNameInitials; an empty name
                // is still passed through.
                initials = reservationItem.FacilityName == null ? null : ResourceUtil.GetNameInitials(reservationItem.FacilityName);
            }

            return initials;
        }

        /// <summary>
        /// The viewModel is used only for the three matched types, so a null item returns null
        /// without touching it.
        /// </summary>
        public static string GetPhotoUrl(ActivityFeedItem item, PersonalActivityFeedViewModel viewModel)
        {
            string photoUrl = null;
            if (item is FriendRequestActivityItem) {
                FriendRequestActivityItem friendReqItem = item as FriendRequestActivityItem;
                photoUrl = viewModel.GetUserPhotoUrl(friendReqItem.Profile);
            } else if (item is ReservationInviteActivityItem) {
                ReservationInviteActivityItem reservationInviteItem = item as ReservationInviteActivityItem;
                photoUrl = viewModel.GetUserPhotoUrl(reservationInviteItem.Profile);
            } else if (item is ReservationActivityItem) {
                ReservationActivityItem reservationItem = item as ReservationActivityItem;
                photoUrl = viewModel.GetFacilityPhotoUrl(reservationItem);
            }

            return photoUrl;
        }
    }
}
