/*
 * Holds the English text the activity feed shows: error, empty and login messages, the parts of
 * the facility photo URL, and a title plus composite format template for each friend request,
 * invite, reservation and reward message. The fields are static but not readonly, so reassigning
 * one changes every later read. Static initialisers run top to bottom, so each split-pay field
 * that copies a plain-play field takes that field's value at type initialisation. Moving a copy
 * above its source would leave the copy null.
 */
namespace CyleRa.Mobile.Social.ViewModels.ActivityFeed.Util
{
    public static class Resource
    {
        /// <summary>
        /// General screen and empty-state messages, none of which take format arguments.
        /// </summary>
        public static string Error = "Something went wrong...";
        public static string PullToRefresh = "Pull to refresh your activity information.";
        public static string Close = "Close";
        public static string LogInToSeeActivity = "Log in to see your activity";
        public static string YouMustBeLoggedInToView = "You must be logged in to view your activity information.";
        public static string LogIn = "Log In";
        public static string Invite = "Invite";
        public static string ViewInvite = "View Invite";
        public static string Remove = "Remove";
        public static string NoRecentActivity = "You have no recent activity.";
        public static string NoMoreActivity = "You have no more activity.";
        public static string SeeMoreActivity = "See More...";

        /// <summary>
        /// ResourceUtil.GetFacilityPhotoUrl fills the template with FacilityPhotoSize as {0} and
        /// the facility id as {1}. Changing the size string therefore changes the path segment just
        /// before the id.
        /// </summary>
        public static string FacilityPhotoSize = "thumb";
        public static string FacilityPhotoUrlFormat = "https://cdn.example/app/ttf/image/{0}/{1}.jpg";

        public static string RoundBookedTitle = "Round Booked";
        public static string RoundCancelledTitle = "Round Cancelled";

        /// <summary>
        /// {0} is the facility name and {1} is the text from ActivityFeedUtil's date formatter,
        /// which already contains "at" and the time.
        /// </summary>
        public static string RoundBookedBodyFormat = "You booked a round at {0} on {1}";
        public static string RoundCancelledBodyFormat = "You cancelled this round at {0} on {1}.";

        public static string FriendRequestTitleSent = "Friend Request Sent";
        public static string FriendRequestTitleReceived = "Friend Request Received";
        public static string FriendRequestTitleAccepted = "Friend Request Accepted";
        public static string FriendRequestTitleDeclined = "Friend Request Declined";

        /// <summary>
        /// {0} is the other person's title-cased name. The YouAccepted and YouDeclined forms expect
        /// it already in possessive form, as in "You accepted Jane Doe's friend request."
        /// </summary>
        public static string FriendRequestBodySentFormat = "You sent a friend request to {0}.";
        public static string FriendRequestBodyReceivedFormat = "{0} sent you a friend request.";
        public static string FriendRequestBodyYouAcceptedFormat = "You accepted {0} friend request.";
        public static string FriendRequestBodyYouDeclinedFormat = "You declined {0} friend request.";
        public static string FriendRequestBodyTheyAcceptedFormat = "{0} accepted your friend request.";
        public static string FriendRequestBodyTheyDeclinedFormat = "{0} declined your friend request.";

        public static string InvitePlayTitleSent = "Invite Sent";
        public static string InvitePlayTitleReceived = "Let's Play Golf";
        public static string InvitePlayTitleAccepted = "Invite Accepted";
        public static string InvitePlayTitleDeclined = "Invite Declined";
        public static string InvitePlayTitleRevoked = "Invite Removed";
        public static string InvitePlayTitleCancelled = "Invite Cancelled";

        /// <summary>
        /// Unless noted otherwise, invite bodies take the name as {0}, the facility name as {1} and
        /// the play date text as {2}. The YouAccepted and YouDeclined forms again receive a
        /// possessive name.
        /// </summary>
        public static string InvitePlayBodySentFormat = "You sent {0} an invite to play this round at {1} on {2}.";
        public static string InvitePlayBodyReceivedFormat = "{0} sent you an invite to play a round at {1} on {2}.";
        public static string InvitePlayBodyYouAcceptedFormat = "You accepted {0} invite to play this round at {1} on {2}.";
        public static string InvitePlayBodyYouDeclinedFormat = "You declined {0} invite to play this round at {1} on {2}.";
        public static string InvitePlayBodyYouRevokedFormat = "You removed {0} from this round at {1} on {2}.";
        /// <summary>
        /// The order differs here: {0} is the facility, {1} the date and {2} the name.
        /// ActivityFeedUtil passes its arguments in that order only for the YouCancelled keys.
        /// </summary>
        public static string InvitePlayBodyYouCancelledFormat = "You canceled this round at {0} on {1} which canceled your invite to play for {2}.";
        public static string InvitePlayBodyTheyAcceptedFormat = "{0} has accepted your invite to play this round at {1} on {2}.";
        public static string InvitePlayBodyTheyDeclinedFormat = "{0} has declined your invite to play this round at {1} on {2}.";
        public static string InvitePlayBodyTheyRevokedFormat = "{0} has removed you from this round at {1} on {2}.";
        public static string InvitePlayBodyTheyCancelledFormat = "{0} has canceled this round at {1} on {2} which cancels your invite to play.";

        /// <summary>
        /// The split-pay titles reuse the plain-play titles, so both kinds of invite share a
        /// heading and only the body text tells them apart.
        /// </summary>
        public static string InviteSplitPayTitleSent = InvitePlayTitleSent;
        public static string InviteSplitPayTitleReceived = InvitePlayTitleReceived;
        public static string InviteSplitPayTitleAccepted = InvitePlayTitleAccepted;
        public static string InviteSplitPayTitleDeclined = InvitePlayTitleDeclined;
        public static string InviteSplitPayTitleRevoked = InvitePlayTitleRevoked;
        public static string InviteSplitPayTitleCancelled = InvitePlayTitleCancelled;

        public static string InviteSplitPayBodySentFormat = "You sent {0} an invite to play and split the cost of this round at {1} on {2}.";
        public static string InviteSplitPayBodyReceivedFormat = "{0} sent you an invite to play and split the cost for a round at {1} on {2}.";
        public static string InviteSplitPayBodyYouAcceptedFormat = "You accepted {0} invite to play and split the cost of this round at {1} on {2}.";
        public static string InviteSplitPayBodyYouDeclinedFormat = "You declined {0} invite to play and split the cost of this round at {1} on {2}.";
        /// <summary>
        /// The removal text does not mention split cost, so the plain-play form is reused.
        /// </summary>
        public static string InviteSplitPayBodyYouRevokedFormat = InvitePlayBodyYouRevokedFormat;
        /// <summary>
        /// Uses the same argument order as InvitePlayBodyYouCancelledFormat, because one
        /// string.Format call serves both.
        /// </summary>
        public static string InviteSplitPayBodyYouCancelledFormat = "You canceled this round at {0} on {1} which canceled your invite to play and split the cost for {2}.";
        public static string InviteSplitPayBodyTheyAcceptedFormat = "{0} has accepted your invite to play and split the cost for this round at {1} on {2}.";
        public static string InviteSplitPayBodyTheyDeclinedFormat = "{0} has declined your invite to play and split the cost for this round at {1} on {2}.";
        public static string InviteSplitPayBodyTheyRevokedFormat = InvitePlayBodyTheyRevokedFormat;
        public static string InviteSplitPayBodyTheyCancelledFormat = "{0} has canceled this round at {1} on {2} which cancels your invite to play and split the cost.";

        public static string RewardEarned = "Reward Earned";
        /// <summary>
        /// Used as the reward body only when the metadata's description is null.
        /// </summary>
        public static string DefaultRewardDescription = "You earned a reward!";
    }
}
