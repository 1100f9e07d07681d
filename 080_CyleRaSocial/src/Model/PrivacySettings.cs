/*
 * Numbers the privacy settings and the options each setting can take.
 */
namespace Cylera.Social.Model
{
    /// <summary>
    /// Values are not contiguous: CourseVendorVisibility is 18 while 14 to 17 are unassigned. The
    /// later aliases reuse values, so ShowProfile equals ProfileVisibility (8).
    /// </summary>
    public enum PrivacySettingsEnum
    {
        None = 0,
        FriendsListVisibility = 1,
        ScorecardVisibility = 2,
        ReceiveInvitesToPlay = 3,
        ReceiveInvitesToBook = 4,
        ReservationVisibilty = 5,
        AllowFriendRequests = 6,
        ProfileSearchability = 7,
        ProfileVisibility = 8,
        FavoriteCourseVisibility = 9,
        BookingMetricsVisiblity = 10,
        CoursesPlayedVisiblity = 11,
        ExtraSettings = 12,
        CourseVendorVisibility = 18,
        GroupScoringInvitesFromNonFriends = 13,
        InvitesToPlay = ReceiveInvitesToPlay,
        InvitesToBook = ReceiveInvitesToBook,
        MyReservationsVisibility = ReservationVisibilty,
        AllowFriendRequest = AllowFriendRequests,
        BookingMetricsVisibility = BookingMetricsVisiblity,
        CoursesPlayedVisibility = CoursesPlayedVisiblity,
        ShowProfile = ProfileVisibility,
        ShowFriends = FriendsListVisibility,
        // Named by the course app's include list; no setting above carries them.
        ShowActivity = 19,
        ShowBadges = 20,
        ShowEmail = 21,
        AllowAds = 22,
    }

    /// <summary>
    /// Only None is set explicitly and the rest count up from it, so On is 1, Off is 2, Private is
    /// 3 and Everyone is 8. Inserting a member shifts every later value.
    /// </summary>
    public enum PrivacySettingsOptionsEnum
    {
        None = 0,
        On,
        Off,
        Private,
        Friends,
        Public,
        Disabled,
        FriendsOnly,
        Everyone
    }

}
