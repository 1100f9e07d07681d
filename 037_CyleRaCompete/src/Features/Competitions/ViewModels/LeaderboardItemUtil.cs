/*
 * Turns one individual leaderboard entry, together with its competition, into a display row. It
 * works out the handicap text, the thru label, the score, the position label and whether the
 * player has scored any hole. It also copies the favorite, disqualified and display-order values
 * from the entry. Callers then attach the click action, the favorite action and the image URL.
 */
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.CoursePlay.Util;
using CyleRa.Compete.Features.Competitions.Util;
using CyleRa.Compete.Services.Competitions.Util;
using CyleRa.Compete.Services.CoursePlay.Providers;
using CyleRa.Compete.Services.CoursePlay.Util;
using CyleRa.Compete.Services.GraphApi.Util;
using CyleRa.Compete.Util;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition.LeaderBoard;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound;
using System.Linq;

namespace CyleRa.Compete.Features.Competitions.ViewModels
{
    public static class LeaderboardItemUtil
    {
        public static LeaderboardItem GetLeaderboardItem(CompetitionDetail competition, IndividualLeaderBoardEntryBase leaderboardEntry)
        {
            // Stays null when the competition has handicaps turned off, so the row shows no
            // handicap.
            string hcp = null;
            if (competition.IsHandicapEnabled())
            {
                // Shows the handicap only once the entry reports a thru hole; otherwise it shows
                // the placeholder text.
                if (leaderboardEntry.ThruHole.HasValue)
                {
                    hcp = ScorecardUtil.GetHcpText(leaderboardEntry.PlayerCourseHandicap);
                }
                else
                {
                    hcp = TextResource.ValuePlaceholder;
                }
            }

            string thru = LeaderBoardEntryUtil.GetThruLabel(leaderboardEntry);
            // True when at least one hole still has status NotStarted. When Holes is null this is
            // false.
            var isCurrentlyPlaying = leaderboardEntry.Holes?.Exists(x => x.Status == PlayerRoundHoleStatus.NotStarted) ?? false;
            // All returns true on an empty list, so an empty Holes list counts as unscored, the
            // same as a null one.
            var noHolesScored = leaderboardEntry.Holes is null || leaderboardEntry.Holes.All(x => x.Status == PlayerRoundHoleStatus.NotStarted);
            // When no hole is still NotStarted, the label from GetThruLabel is replaced with "F".
            // When Holes is null, the row therefore shows "F" and is also marked Unscored.
            if (!isCurrentlyPlaying)
            {
                thru = "F";
            }

            // Click is not set here. The caller assigns it, because it needs the view model's
            // scorecard action.
            var item = new LeaderboardItem
            {
                Enabled = true,
                Clickable = true,
                Favorite = leaderboardEntry.IsFavorited,
                Initials = leaderboardEntry.PlayerProfile?.GetName()?.Initials(),
                Position = leaderboardEntry.DisplayOrder,
                PositionLabel = LeaderboardEntryUtil.GetPositionLabel(competition, leaderboardEntry),
                ShortName = leaderboardEntry.PlayerProfile?.GetShortName(),
                Hcp = hcp,
                Thru = thru,
                Score = LeaderBoardEntryUtil.GetScoreLabel(leaderboardEntry),
                Decoration = ViewItem.DecorationStyle.None,
                GameFormat = competition.GameFormat,
                Disqualified = leaderboardEntry.Disqualified,
                Unscored = noHolesScored
            };

            return item;
        }
    }
}
