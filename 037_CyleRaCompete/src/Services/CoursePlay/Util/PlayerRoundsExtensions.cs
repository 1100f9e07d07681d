/*
 * Reports completion for the rounds in MyGroupRounds by applying the per-round checks from
 * PlayerRoundExtensions to each round and stopping at the first one that fails.
 */
using System;
using System.Collections.Generic;
using CyleRa.Compete.Services.ScoringEngine.Models;

namespace CyleRa.Compete.Services.CoursePlay.Util
{
    /// <summary>
    /// PlayerRounds extensions.
    /// </summary>
    public static class PlayerRoundsExtensions
    {
        /// <summary>
        /// Indicates whether all of the specified rounds have been scored.
        /// </summary>
        public static bool IsAllScoringComplete(this PlayerRounds playerRounds)
        {
            if (playerRounds == null) throw new ArgumentNullException(nameof(playerRounds));

            // A null MyGroupRounds is treated as empty, so a group with no rounds counts as
            // complete.
            foreach (var playerRound in playerRounds.MyGroupRounds ?? new List<GraphApi.Models.PlayerRound>())
            {
                if (!playerRound.IsAllScoringComplete())
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Indicates whether nine hole scoring is complete.
        /// </summary>
        public static bool IsNineHoleScoringComplete(this PlayerRounds playerRounds)
        {
            if (playerRounds == null) throw new ArgumentNullException(nameof(playerRounds));

            foreach (var playerRound in playerRounds.MyGroupRounds ?? new List<GraphApi.Models.PlayerRound>())
            {
                // Each round passes if either its out nine or its in nine is fully scored, so
                // different rounds may pass on different nines.
                if (!playerRound.IsNineHoleScoringComplete())
                    return false;
            }
            return true;
        }
    }
}
