/*
 * Opens the friends list feature, optionally with a Bundle of arguments. The overloads build that
 * bundle either to show one friend's profile or to pick friends to invite to a reservation.
 */
using Android.Content;
using Android.OS;

using CyleRa.Business.Features;
using CyleRa.Droid.Setup;


namespace CyleRa.Droid.Social.Friends
{
    public static class FriendListViewFragmentHelper
    {
        public static void ShowFriendList(Context context, Bundle args = null)
        {
            context.ShowFeature(GnFeatureType.FriendsList, args);
        }

        public static void ShowFriendList(Context context, long friendProfileId)
        {
            var args = new Bundle();
            args.PutLong("FriendProfileId", friendProfileId);

            ShowFriendList(context, args);
        }

        public static void ShowInviteFriendsList(Context context, long reservationId, bool isSplitPayment = false)
        {
            var args = new Bundle();
            args.PutLong("ReservationId", reservationId);
            // At most 8 friends can be selected, the same limit as MaxInvitesCount in
            // FriendStatusIncludeFragment.NewInstance.
            args.PutInt("SelectionMaxCount", 8);
            args.PutBoolean("IsSplitPayment", isSplitPayment);

            ShowFriendList(context, args);
        }
    }
}
