using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using CyleRa.Compete.DeepLinking.Models;
using CyleRa.Mobile.Util.UriQuery.Model;

namespace CyleRa.Compete.DeepLinking.Services
{
    /// <summary>
    /// Matches a link's path against the app's routes ("{id}" is a number) and gives its type.
    /// A golfer link carries the golfer's id in a UserProfileQuery.
    /// </summary>
    public class DeepLinkParser : IDeepLinkParser
    {
        private static readonly IList<KeyValuePair<string, DeepLinkType>> Routes = new List<KeyValuePair<string, DeepLinkType>>
        {
            new KeyValuePair<string, DeepLinkType>(DeepLinkRoutes.RouteCompetitionsNearby, DeepLinkType.CompetitionsNearby),
            new KeyValuePair<string, DeepLinkType>(DeepLinkRoutes.RouteCompetitionsSearch, DeepLinkType.CompetitionsSearch),
            new KeyValuePair<string, DeepLinkType>(DeepLinkRoutes.RouteCompetitionsCreate, DeepLinkType.CompetitionsCreate),
            new KeyValuePair<string, DeepLinkType>(DeepLinkRoutes.RouteCompetitionsDetails, DeepLinkType.CompetitionDetails),
            new KeyValuePair<string, DeepLinkType>(DeepLinkRoutes.RouteCompetitionsLeaderboard, DeepLinkType.CompetitionLeaderboard),
            new KeyValuePair<string, DeepLinkType>(DeepLinkRoutes.RouteCoursePlayLanding, DeepLinkType.CoursePlayLanding),
            new KeyValuePair<string, DeepLinkType>(DeepLinkRoutes.RouteSharedScorecardUpdated, DeepLinkType.SharedScorecardUpdated),
            new KeyValuePair<string, DeepLinkType>(DeepLinkRoutes.RouteStatistics, DeepLinkType.StatisticsView),
            new KeyValuePair<string, DeepLinkType>(DeepLinkRoutes.RouteRoundHistory, DeepLinkType.RoundHistoryView),
            new KeyValuePair<string, DeepLinkType>(DeepLinkRoutes.RouteAccount, DeepLinkType.AccountView),
            new KeyValuePair<string, DeepLinkType>(DeepLinkRoutes.RouteAccountSettings, DeepLinkType.AccountSettingsView),
            new KeyValuePair<string, DeepLinkType>(DeepLinkRoutes.RouteActivityFeed, DeepLinkType.ActivityFeedView),
            new KeyValuePair<string, DeepLinkType>(DeepLinkRoutes.RouteSocialFriends, DeepLinkType.FriendsListView),
            new KeyValuePair<string, DeepLinkType>(DeepLinkRoutes.RouteNotifications, DeepLinkType.Notifications),
            new KeyValuePair<string, DeepLinkType>(DeepLinkRoutes.RouteUserProfile, DeepLinkType.UserProfileView),
            new KeyValuePair<string, DeepLinkType>(DeepLinkRoutes.RouteInvitesTab, DeepLinkType.Invites),
        };

        public bool TryParseUri(Uri uri, out DeepLink deepLink)
        {
            deepLink = null;
            if (uri == null || !uri.IsAbsoluteUri) return false;

            var path = uri.AbsolutePath.TrimEnd('/').ToLowerInvariant();
            // A custom-scheme link ("compete://compete.example/...") has the same path as a web one.
            if (path.Length == 0) return false;

            foreach (var route in Routes)
            {
                var match = Regex.Match(path, "^" + Regex.Escape(route.Key).Replace(@"\{id}", "(?<id>[0-9]+)") + "$");
                if (!match.Success) continue;

                var source = uri.OriginalString;
                UriQuery query = new UriQuery.Builder(source).Build();
                if (route.Value == DeepLinkType.UserProfileView && long.TryParse(match.Groups["id"].Value, out var profileId))
                {
                    query = new UserProfileQuery.Builder(source).SetId(profileId).Build();
                }

                deepLink = new DeepLink { Type = route.Value, Query = query };
                return true;
            }

            return false;
        }
    }
}
