/*
 * Path templates for deep links, where {id} marks a segment that holds an identifier.
 */
namespace CyleRa.Compete.DeepLinking.Models
{
    public static class DeepLinkRoutes
    {
        /// <summary>
        /// This path is a prefix of the four other competitions routes, so a prefix test alone
        /// cannot tell them apart.
        /// </summary>
        public const string RouteCompetitionsNearby = "/competitions";
        public const string RouteCompetitionsSearch = "/competitions/search";
        public const string RouteCompetitionsCreate = "/competitions/create";
        /// <summary>
        /// With {id} filled in, competition 42 gives the path "/competitions/42/details".
        /// </summary>
        public const string RouteCompetitionsDetails = "/competitions/{id}/details";
        public const string RouteCompetitionsLeaderboard = "/competitions/{id}/leaderboard";
        public const string RouteCoursePlayLanding = "/course-play";
        public const string RouteSharedScorecardUpdated = "/shared-scorecard/{id}/updated";
        public const string RouteStatistics = "/statistics";
        public const string RouteRoundHistory = "/round-history";
        /// <summary>
        /// "/account" is likewise a prefix of RouteAccountSettings.
        /// </summary>
        public const string RouteAccount = "/account";
        public const string RouteAccountSettings = "/account/settings";
        public const string RouteActivityFeed = "/activity";
        public const string RouteSocialFriends = "/friends";
        public const string RouteNotifications = "/notifications";
        public const string RouteUserProfile = "/golfer/{id}";
        public const string RouteInvitesTab = "/invites";
    }
}
