using System;
using System.Collections.Generic;
using System.Linq;
using CyleRa.Compete.Services.GraphApi.Models;
using CyleRa.Services.Graph.Abstractions.V2.Contracts.Scoring;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound;
using PlayerRound = CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound.PlayerRoundDetail;
using PlayerRoundApi = CyleRa.Compete.Services.GraphApi.Models.PlayerRound;
using HoleScoreChange = CyleRa.Compete.Services.CoursePlay.Models.HoleScoreChange;

namespace CyleRa.Compete.Services.CoursePlay.Util
{
    /// <summary>
    /// PlayerRound extension methods.
    /// </summary>
    public static class PlayerRoundExtensions
    {
        /// <summary>
        /// Indicates whether the player's round uses handicap scoring.
        /// </summary>
        public static bool IsHandicapScoring(this PlayerRound playerRound)
        {
            // A null round throws here, unlike the manager-level helpers, which return null for a
            // missing round.
            if (playerRound == null) throw new ArgumentNullException(nameof(playerRound));

            // Only a strictly positive percentage turns on handicap scoring, so zero means
            // gross-only.
            return playerRound.HandicapPercentage > 0;
        }

        /// <summary>
        /// Gets the round gross to par score.
        /// </summary>
        public static int GetGrossToPar(this PlayerRound playerRound)
        {
            if (playerRound == null) throw new ArgumentNullException(nameof(playerRound));

            // A missing round total reads as 0, which looks the same as even par.
            return playerRound.GrossToPar.GetValueOrDefault();
        }

        /// <summary>
        /// Gets the round net to par score.
        /// </summary>
        public static int GetNetToPar(this PlayerRound playerRound)
        {
            if (playerRound == null) throw new ArgumentNullException(nameof(playerRound));

            // A missing net total reads as 0, which looks the same as even par.
            return playerRound.NetToPar.GetValueOrDefault();
        }

        /// <summary>
        /// Gets the round information for a hole.
        /// </summary>
        /// <param name="playerRoundDetail">The player round.</param>
        /// <param name="holeNumber">The hole number.</param>
        public static PlayerRoundHole GetRoundHole(this PlayerRound playerRoundDetail, int holeNumber)
        {
            // Rounds of the API type use that type's own hole lookup. Any other round searches
            // Holes by number.
            if (playerRoundDetail is PlayerRoundApi playerRound)
                return playerRound.GetRoundHole(holeNumber);

            // A null round or null Holes gives null. If hole numbers repeat, the first match wins.
            return playerRoundDetail?.Holes?.FirstOrDefault(x => x.HoleNumber == holeNumber);
        }

        /// <summary>
        /// Gets the hole par; throws if the hole isn't found.
        /// </summary>
        /// <param name="playerRound">The player round.</param>
        /// <param name="holeNumber">The hole number.</param>
        public static int GetHolePar(this PlayerRound playerRound, int holeNumber)
        {
            // A null round and a missing hole both end in ArgumentException, never
            // ArgumentNullException.
            var hole = playerRound != null ? playerRound.GetRoundHole(holeNumber) : null;
            if (hole == null) throw new ArgumentException(nameof(holeNumber));
            return hole.Par;
        }

        /// <summary>
        /// Gets the hole handicap; throws if the hole isn't found.
        /// </summary>
        /// <param name="playerRound">The player round.</param>
        /// <param name="holeNumber">The hole number.</param>
        public static int GetHoleHandicap(this PlayerRound playerRound, int holeNumber)
        {
            // A null round and a missing hole both end in ArgumentException, never
            // ArgumentNullException.
            var hole = playerRound != null ? playerRound.GetRoundHole(holeNumber) : null;
            if (hole == null) throw new ArgumentException(nameof(holeNumber));
            return hole.HoleHandicap;
        }

        /// <summary>
        /// Indicates whether all of the player's round holes are marked complete.
        /// </summary>
        /// <param name="playerRound">The player round.</param>
        public static bool IsAllScoringComplete(this PlayerRound playerRound)
        {
            if (playerRound == null) throw new ArgumentNullException(nameof(playerRound));

            // Counts down from NumberOfHoles and stops at the first unscored hole in list order,
            // so a scored hole after a gap does not count. Example: 18 holes with hole 7 unscored
            // leaves 12, which gives false. More scored entries than NumberOfHoles also gives
            // false.
            var courseHoleCount = playerRound.NumberOfHoles;
            foreach (var hole in playerRound.Holes ?? new List<PlayerRoundHole>())
            {
                if (!hole.IsHoleScored())
                    break;
                courseHoleCount--;
            }
            return courseHoleCount == 0;
        }

        /// <summary>
        /// Gets whether the out nine and the in nine holes of the round are completely scored.
        /// </summary>
        /// <param name="playerRound">The player round.</param>
        public static (bool OutScoresComplete, bool InScoresComplete) GetNineHoleScoringInfo(this PlayerRound playerRound)
        {
            if (playerRound == null) throw new ArgumentNullException(nameof(playerRound));

            // The course's hole count takes precedence over the round's own count.
            var totalHoleCount = playerRound.GolfCourse?.NumberOfHoles ?? playerRound.NumberOfHoles;
            // 18 holes split into 9 out and 9 in. A 9-hole course gives 9 out and 0 in, so the in
            // nine never reports complete.
            var outNineCount = Math.Min((int)totalHoleCount, 9);
            var inNineCount = totalHoleCount - outNineCount;
            var outNineCompleted = 0;
            var inNineCompleted = 0;
            foreach (var scoredHole in playerRound.Holes ?? new List<PlayerRoundHole>())
            {
                // Unscored holes are skipped rather than ending the loop, so list order does not
                // matter here.
                if (!scoredHole.IsHoleScored())
                    continue;

                // Hole numbers are taken as 1-based. On an 18-hole course, holes 10 to 18 count
                // toward the in nine.
                if (scoredHole.HoleNumber <= outNineCount)
                    outNineCompleted++;
                else
                    inNineCompleted++;
            }

            // This is an exact match, so duplicate scored entries for the same nine make it false.
            var outScoresComplete = outNineCompleted == outNineCount;
            var inScoresComplete = inNineCount > 0 && inNineCompleted == inNineCount;
            return (outScoresComplete, inScoresComplete);
        }

        /// <summary>
        /// Is Nine hole scoring complete?
        /// </summary>
        /// <param name="playerRound">The player round.</param>
        public static bool IsNineHoleScoringComplete(this PlayerRound playerRound)
        {
            var scoringInfo = playerRound?.GetNineHoleScoringInfo();
            var outScoresComplete = scoringInfo?.OutScoresComplete ?? false;
            var inScoresComplete = scoringInfo?.InScoresComplete ?? false;
            // Either nine being complete is enough. A null round gives false.
            return outScoresComplete || inScoresComplete;
        }

        /// <summary>
        /// Creates an <see cref="EditPlayerRoundRequest"/> from the specified <paramref name="playerRound"/>.
        /// </summary>
        /// <param name="playerRound">The player round.</param>
        public static EditPlayerRoundRequest CreateUpdateRoundRequest(this PlayerRound playerRound)
        {
            // A null round still yields a request. The tee time falls back to the current UTC time
            // and the handicap percentage to 0.
            return new EditPlayerRoundRequest
            {
                DisplayName = playerRound?.PlayerDisplayName,
                HandicapPercentage = playerRound?.HandicapPercentage ?? 0,
                PlayerHandicap = playerRound?.PlayerRawHandicap,
                TeeMarker = playerRound?.MarkerName,
                TeeTimeUtc = playerRound?.TeeTimeUtc ?? DateTime.UtcNow,
                Notes = playerRound?.Notes,
                Gender = playerRound?.PlayerGender,
                PlayerEmailAddress = playerRound?.PlayerEmailAddress,
            };
        }

        /// <summary>
        /// Creates a HoleScoreChange.
        /// </summary>
        /// <param name="playerRound">The player round.</param>
        /// <param name="holeNumber">the hole number.</param>
        public static HoleScoreChange CreateScoreChangeContext(this PlayerRound playerRound, int holeNumber)
        {
            if (playerRound == null) throw new ArgumentNullException(nameof(playerRound));

            // A null round is rejected above, so a missing hole is the only cause of the
            // ArgumentException here.
            var holeInfo = playerRound.GetRoundHole(holeNumber);
            if (holeInfo == null) throw new ArgumentException(nameof(holeNumber));

            // Zero penalties are sent as null rather than 0.
            byte? penaltyStrokes = holeInfo.PenaltyStrokes > 0 ? holeInfo.PenaltyStrokes : default(byte?);
            var result = new HoleScoreChange
            {
                PlayerRoundId = playerRound.PlayerRoundId,
                HoleNumber = holeNumber,
                HolePar = holeInfo.Par,
                HoleHandicap = holeInfo.HoleHandicap,
                Strokes = holeInfo.GrossStrokes,
                Putts = holeInfo.Putts,
                Penalties = penaltyStrokes,
                Fairway = holeInfo.FairwayHit
            };
            return result;
        }
    }
}
