/*
 * Turns privacy setting and option enum values into display text by looking them up in two static
 * dictionaries filled from Resource. PrivacySettingsViewModel casts the server's integer ids to
 * these enums, so any integer can arrive here. Values without an entry yield null rather than
 * throwing, and the resulting setting or option then has no text.
 */
using System.Collections.Generic;
using Cylera.Social.Model;

namespace CyleRa.Social.ViewModels.PrivacySettings.Util
{
    public static class ResourceUtil
    {
        /// <summary>
        /// Checks ContainsKey before indexing, so a missing key returns null instead of throwing;
        /// an id the server sends that the map lacks is one such case.
        /// </summary>
        public static string GetPrivacySettingString(PrivacySettingsEnum privacySetting)
        {
            if (PrivacySettingMap.ContainsKey(privacySetting))
            {
                return PrivacySettingMap[privacySetting];
            }
            return null;
        }

        /// <summary>
        /// Same lookup rule as GetPrivacySettingString, applied to the option map.
        /// </summary>
        public static string GetPrivacySettingOptionString(PrivacySettingsOptionsEnum privacySettingOption)
        {
            if (PrivacyOptionsMap.ContainsKey(privacySettingOption))
            {
                return PrivacyOptionsMap[privacySettingOption];
            }
            return null;
        }

        /// <summary>
        /// Public and mutable, so entries added or replaced here change every later lookup. Each
        /// value is the Resource field's text at the moment this map is built.
        /// </summary>
        public static IDictionary<PrivacySettingsEnum, string> PrivacySettingMap = new Dictionary<PrivacySettingsEnum, string>
        {
            {PrivacySettingsEnum.FriendsListVisibility, Resource.PrivacySettingFriendsListVisibility },
            {PrivacySettingsEnum.ScorecardVisibility, Resource.PrivacySettingScorecardVisibility },
            {PrivacySettingsEnum.InvitesToPlay, Resource.PrivacySettingReceiveInvitesToPlay },
            {PrivacySettingsEnum.InvitesToBook, Resource.PrivacySettingReceiveInvitesToBook },
            {PrivacySettingsEnum.MyReservationsVisibility, Resource.PrivacySettingReservationVisibilty },
            {PrivacySettingsEnum.AllowFriendRequest, Resource.PrivacySettingAllowFriendRequests },
            {PrivacySettingsEnum.ProfileSearchability, Resource.PrivacySettingProfileSearchability },
            {PrivacySettingsEnum.ProfileVisibility, Resource.PrivacySettingProfileVisibility },
            {PrivacySettingsEnum.FavoriteCourseVisibility, Resource.PrivacySettingFavoriteCourseVisibility },
            {PrivacySettingsEnum.BookingMetricsVisibility, Resource.PrivacySettingBookingMetricsVisiblity },
            {PrivacySettingsEnum.CoursesPlayedVisibility, Resource.PrivacySettingCoursesPlayedVisiblity},
            {PrivacySettingsEnum.GroupScoringInvitesFromNonFriends, Resource.PrivacySettingGroupScoringInvitesFromNonFriends }
        };

        /// <summary>
        /// Friends and FriendsOnly map to the same text, so these two options cannot be told apart
        /// on screen.
        /// </summary>
        public static IDictionary<PrivacySettingsOptionsEnum, string> PrivacyOptionsMap = new Dictionary<PrivacySettingsOptionsEnum, string>
        {
            {PrivacySettingsOptionsEnum.On, Resource.PrivacySettingsOn },
            {PrivacySettingsOptionsEnum.Off, Resource.PrivacySettingOff },
            {PrivacySettingsOptionsEnum.Public, Resource.PrivacySettingsOptionsPublic },
            {PrivacySettingsOptionsEnum.Private, Resource.PrivacySettingsOptionsPrivate },
            {PrivacySettingsOptionsEnum.Friends, Resource.PrivacySettingsOptionsFriends },
            {PrivacySettingsOptionsEnum.Disabled, Resource.PrivacySettingsOptionsDisabled },
            {PrivacySettingsOptionsEnum.Everyone, Resource.PrivacySettingsOptionsEveryone },
            {PrivacySettingsOptionsEnum.FriendsOnly, Resource.PrivacySettingsOptionsFriendsOnly },
        };
    }
}
