/*
 * Android version of the friend status include fragment. It supplies the service provider and
 * turns each navigation request from the base class into an activity or feature launch.
 * NewInstance packs the reservation id and fixed invite limits into the fragment arguments.
 */
using System;

using Android.Content;
using Android.Net;
using Android.OS;

using Cylera.Social.Model;

using CyleRa.Business;
using CyleRa.Business.Features;
using CyleRa.Business.Helpers.SearchFriend;
using CyleRa.Checkout.Droid.SplitPaymentView;
using CyleRa.Droid.Setup;
using CyleRa.Droid.Social.ProfileScreen;
using CyleRa.Model;
using CyleRa.Social.Droid.Friends;
using CyleRa.Social.ViewModels.Friends;

namespace CyleRa.Droid.Social.Friends
{
    public class FriendStatusIncludeFragment : BaseFriendsStatusIncludeFragment
    {
        protected IFriendsStatusIncludeServiceProvider serviceProvider;
        /// <summary>
        /// Created on first access and reused after that.
        /// </summary>
        protected override IFriendsStatusIncludeServiceProvider ServiceProvider
        => serviceProvider ?? (serviceProvider = new FriendsStatusIncludeServiceProvider());

        public override Action RefreshCellAction { protected get; set; }

        internal static FriendStatusIncludeFragment NewInstance(long idReservation, bool IsAllowedToShowAutoPopUp = false)
        {
            var fragment = new FriendStatusIncludeFragment();

            var args = new Bundle();
            args.PutLong("ReservationId", idReservation);
            // The values 2, 200 and 8 are fixed here rather than passed in. The 8 matches
            // SelectionMaxCount in FriendListViewFragmentHelper.ShowInviteFriendsList.
            args.PutInt("InviteBeforeHours", 2);
            args.PutInt("InvitesQueryCount", 200);
            args.PutInt("MaxInvitesCount", 8);
            args.PutBoolean("IsAllowedToShowAutoPopUp", IsAllowedToShowAutoPopUp);

            fragment.Arguments = args;

            return fragment;
        }

        public override void ShowFindFriends() => this.Context.ShowFeature(GnFeatureType.FindFriends);

        public override void ShowProfile(ProfileDetails profile)
        {
            PublicProfileActivity.Show(Context, profile.ProfileId);
        }

        public override void ViewOrModifyInvites(bool isSplitPayment, long reservationId, bool isUserInteracting)
        {
            // Viewing and modifying both open the invite picker for this reservation, passing
            // along whether the split-payment flow applies.
            FriendListViewFragmentHelper.ShowInviteFriendsList(Context, reservationId, isSplitPayment);
        }

        public override void ShowHowItWorks()
        {
            var intent = new Intent(Context, typeof(SplitPaymentOverlayActivity));
            StartActivity(intent);
        }

        public override void ShowWriteReview(long courseId, long reviewId)
        {
            var writeReviewUrl = CyleRaWebConstant.GetWriteReviewUrl(courseId, reviewId);
            // The review URL is opened with an ACTION_VIEW intent, so whatever browser or app
            // handles the link shows it.
            StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse(writeReviewUrl)));
        }
    }
}
