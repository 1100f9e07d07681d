using CyleRa.Business.Services.DeepLinks.Util;
using CyleRa.Mobile.Util.DeepLinks;
using CyleRa.Mobile.Util.UriQuery.Model;
using CyleRa.Mobile.Util.UriQuery.Parser;
using System;

namespace CyleRa.Business.Services.DeepLinks
{
    /// <summary>
    /// Exception thrown when an attempt to open a deep link fails because criteria for opening the link were not met.
    /// </summary>
    public class DeepLinkInvalidException : Exception
    {
        public DeepLinkInvalidException() : base()
        {
        }

        public DeepLinkInvalidException(string message) : base(message)
        {
        }
    }
    /// <summary>
    /// Exception thrown when the app determines the user is required to authenticate first. This allows any 
    /// listener to perform some cleanup actions before the app prompts the user to authenticate.
    /// </summary>
    public class DeepLinkOpenCancelledException : Exception
    {
        /// <summary>
        /// Deep link that was cancelled.
        /// </summary>
        public DeepLink CancelledDeepLink { get; protected set; }

        /// <summary>
        /// Initialize the exception with the deep link that was cancelled.
        /// </summary>
        public DeepLinkOpenCancelledException(DeepLink deepLink)
        {
            // The message stays at the default. Listeners read the link from CancelledDeepLink.
            CancelledDeepLink = deepLink;
        }
    }

    public class DeepLink
    {
        /// <summary>
        /// A new DeepLink defaults to UnknownUrl, the enum's first and zero-valued member.
        /// </summary>
        public Type Kind { get; set; }
        public UriQuery Query { get; set; }

        /// <summary>
        /// Members take their numbers from declaration order. Inserting one shifts every later
        /// value, while adding at the end keeps existing values.
        /// </summary>
        public enum Type
        {
            UnknownUrl,
            CyleRaUnmatchedUrl,
            SearchTeeTimes,
            Facility,
            CheckoutFlowTeeTimeDetails,
            VipProductLanding,
            VipProductCheckout,
            AccountLogin,
            AccountCreate,
            AccountProfile,
            AccountPayments,
            AccountReservationHistory,
            AccountReservation,
            AccountMemberships,
            AccountRewardsDashboard,
            AccountRewardEarned,
            AccountFavorites,
            SocialMyProfile,
            SocialMyFriends,
            SocialUserProfile,
            SocialUserFriends,
            SocialReservationInvite,
            Home,
            AboutUs,
            VIPLanding,
            CourseGPS,
            GolferScorecard,
            FeedbackScreen,
            PromotionScreen,
            SmartPlay,
            SmartPlayMenu,
            SmartPlayOrderHistory,
            SmartPlayPayCheckIn,
            Valnolor,
            FacilitySearch,
            LanreDorReferrals,
            JoinLanreDorWithReferral,
            FreeGolf,
            InboxPromotions,
            InboxNotifications,
            HomeTab1,
            HomeTab2,
            HomeTab3,
            HomeTab,
            OnlineStore,
            // Kinds that the auth checks (DeepLinkAuthCheck, DeepLinkUtil) and the search screen
            // name.
            FacilityDetailActionView,
            CheckoutDetailActionView,
            ViewAccountDetails,
            ViewBookings,
            FavoriteCourses,
            RateActivity,
            Courses,
            Teetimes,
            Dashboard,
            Complete,
            MobileAction,
            MobileActionLogin,
            RegisterForPush,
            ReviewActivity,
            FindTeeTimes,
            GolfNearMe,
            Create,
            Change,
            EWalletHistory,
            QrCode,
            SmartPlayPayClassic,
            Club,
            VipMembershipCheckout,
            VipMembershipAbout,
            VipMembershipHowItWorks,
            TopGolfCheckout,
            VipCancelMembership,
            FacilityReservations,
            FacilityReservationsWithPayment,
            FriendInvitation,
            FriendInvite,
            FriendInviteStart,
            GoogleAssistMyBookings,
            MyBookings,
            MyBookingsReport,
            MyBookingsReport1,
            Profile,
            ChangeCurrentLocation
        }
    }
}
