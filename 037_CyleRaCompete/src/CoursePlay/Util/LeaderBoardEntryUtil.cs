/*
 * Formats leaderboard entries into display strings for score, total, position and holes played.
 * Stroke entries show net-to-par and net total strokes, and points entries show total points for
 * both. Anything unknown, null or missing falls back to the shared placeholder text.
 */
using CyleRa.Compete.Util;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition.LeaderBoard;

namespace CyleRa.Compete.CoursePlay.Util
{
    public static class LeaderBoardEntryUtil
    {
        /// <summary>
        /// A null entry matches neither pattern, so it yields the placeholder.
        /// </summary>
        public static string GetScoreLabel(this LeaderBoardEntryBase leaderboardEntry)
        {
            string label = TextResource.ValuePlaceholder;

            if (leaderboardEntry is IndividualStrokeLeaderBoardEntry strokeEntry)
            {
                label = ScorecardUtil.GetToParText(strokeEntry.NetToPar);
            }

            // The two checks are independent ifs. An entry matching both types would end up with
            // the points label.
            if (leaderboardEntry is IndividualPointsLeaderBoardEntry pointsEntry)
            {
                label = pointsEntry.TotalPoints?.ToString() ?? TextResource.ValuePlaceholder;
            }

            return label;
        }

        public static string GetTotalLabel(this LeaderBoardEntryBase leaderboardEntry)
        {
            string label = TextResource.ValuePlaceholder;

            if (leaderboardEntry is IndividualStrokeLeaderBoardEntry strokeEntry)
            {
                // NetTotalStrokes is interpolated directly. A null value therefore renders as an
                // empty string, not the placeholder.
                label = $"{strokeEntry.NetTotalStrokes}";
            }

            if (leaderboardEntry is IndividualPointsLeaderBoardEntry pointsEntry)
            {
                label = pointsEntry.TotalPoints?.ToString() ?? TextResource.ValuePlaceholder;
            }

            return label;
        }

        public static string GetPositionLabel(this LeaderBoardEntryBase leaderboardEntry)
        {
            var rank = leaderboardEntry?.Rank;
            // A tied rank 3 becomes "T3", and an untied rank 3 becomes "3". A null Rank object
            // leaves position null.
            var position = rank?.Tied == true ? $"T{rank.Rank}" : rank?.Rank.ToString();

            // An entry that has not completed a hole shows no position, even if a rank is present.
            // For example, ThruHole 0 with rank 1 gives the placeholder.
            if (leaderboardEntry == null || leaderboardEntry.ThruHole == null || leaderboardEntry.ThruHole == 0)
                position = null;

            return position ?? TextResource.ValuePlaceholder;
        }

        public static string GetThruLabel(this LeaderBoardEntryBase leaderboardEntry)
        {
            return leaderboardEntry?.ThruHole?.ToString() ?? TextResource.ValuePlaceholder;
        }
    }
}
