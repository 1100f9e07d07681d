/*
 * Holds the English display texts for privacy settings and their options as public static fields,
 * which ResourceUtil's lookup maps read. The fields are not readonly, so they can be reassigned.
 * ResourceUtil copies each value into its maps when its own static fields are first initialized,
 * so a reassignment reaches the maps only if made before then.
 */
using System.Collections.Generic;

namespace CyleRa.Social.ViewModels.PrivacySettings.Util
{
    public static class Resource
    {
        public static string PrivacySettingFriendsListVisibility = "Friends List Visibility";
        public static string PrivacySettingScorecardVisibility = "View My Scorecards";
        public static string PrivacySettingReceiveInvitesToPlay = "Receive tee time reservation invites";
        public static string PrivacySettingReceiveInvitesToBook = "Receive Invites To Book";
        public static string PrivacySettingReservationVisibilty = "View My Reservations";
        public static string PrivacySettingAllowFriendRequests = "Receive Friend Requests";
        public static string PrivacySettingProfileSearchability = "Find Me in Search";
        public static string PrivacySettingProfileVisibility = "View My Profile";
        public static string PrivacySettingFavoriteCourseVisibility = "Favorite Course Visibility";
        public static string PrivacySettingBookingMetricsVisiblity = "Booking Metrics Visibility";
        public static string PrivacySettingCoursesPlayedVisiblity = "Courses Played Visibility";
        public static string PrivacySettingGroupScoringInvitesFromNonFriends = "Receive Scoring Invites in Compete";

        public static string PrivacySettingsOn = "Yes";
        public static string PrivacySettingOff = "No";
        public static string PrivacySettingsOptionsPrivate = "Private";
        public static string PrivacySettingsOptionsPublic = "Public";
        public static string PrivacySettingsOptionsFriends = "Friends";
        /// <summary>
        /// Same text as PrivacySettingsOptionsFriends, so the Friends and FriendsOnly options
        /// display identically.
        /// </summary>
        public static string PrivacySettingsOptionsFriendsOnly = "Friends";
        public static string PrivacySettingsOptionsEveryone = "Everyone";
        public static string PrivacySettingsOptionsDisabled = "None";
    }
}
