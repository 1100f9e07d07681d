/*
 * Deep link kinds, numbered implicitly from 0 to 16; Unknown is 0 and therefore the default, and
 * inserting a member shifts every later value.
 */
namespace CyleRa.Compete.DeepLinking.Models
{
    public enum DeepLinkType
    {
        Unknown,
        CompetitionsNearby,
        CompetitionsSearch,
        CompetitionsCreate,
        CompetitionDetails,
        CompetitionLeaderboard,
        CoursePlayLanding,
        SharedScorecardUpdated,
        StatisticsView,
        RoundHistoryView,
        AccountView,
        AccountSettingsView,
        UserProfileView,
        ActivityFeedView,
        FriendsListView,
        Notifications,
        Invites
    }
}
