/*
 * Extension on a competition that builds the position text for one leaderboard entry. The text
 * depends on the entry's rank, whether it is disqualified and whether any holes are played. The
 * competition's status decides whether a tie is marked.
 */
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition.LeaderBoard;

namespace CyleRa.Compete.Features.Competitions.Util
{
    public static class LeaderboardEntryUtil
    {
        public static string GetPositionLabel(this CompetitionDetail competition, LeaderBoardEntryBase leaderboardEntry)
        {
            // Entries that are not individual entries get an empty label.
            if (!(leaderboardEntry is IndividualLeaderBoardEntryBase individualLeaderboardEntry)) return string.Empty;
            var rank = leaderboardEntry.Rank;
            var competitionCompleted = false;
            // A null competition counts as not completed, so a tie is then shown without the "T"
            // prefix.
            if(competition != null) competitionCompleted = competition.CompetitionStatus == CompetitionStatus.Completed;
            // E.g. tied rank 3 in a completed competition gives "T3", in any other case "3"; a
            // disqualified entry gives "DQ".
            var postionLabel = individualLeaderboardEntry.Disqualified
                ? "DQ"
                : rank.Tied && competitionCompleted
                    ? $"T{rank.Rank}"
                    : rank.Rank.ToString();
            // With ThruHole null or 0, the rank is replaced by the placeholder text, but a "DQ"
            // label is kept.
            if (!individualLeaderboardEntry.Disqualified && (leaderboardEntry.ThruHole == null || leaderboardEntry.ThruHole == 0))
                postionLabel = Compete.Util.TextResource.ValuePlaceholder;
            return postionLabel;
        }
    }
}
