using System;
using System.Collections.Generic;
using CyleRa.Services.Graph.Abstractions.V2.Contracts.Scoring;

namespace CyleRa.Compete.Services.ScoringEngine.Models
{
    /// <summary>
    /// Represents a set of requests to update score on a hole keys on player round Id.
    /// </summary>
    public class HoleScoreRequests : Dictionary<int, SetHoleScoreRequest>
    {
        #region Statics

        /// <summary>
        /// Creates a new instance of <see cref="HoleScoreRequests"/>.
        /// </summary>
        /// <param name="playerRoundId">The id of the player round.</param>
        /// <param name="holeScoreRequest">The hole scoring request.</param>
        /// <returns></returns>
        public static HoleScoreRequests Create(int playerRoundId, SetHoleScoreRequest holeScoreRequest)
        {
            // A null request is rejected here so the dictionary never holds a null value for a
            // round.
            if (holeScoreRequest == null)
            {
                throw new ArgumentNullException(nameof(holeScoreRequest));
            }

            var requests = new HoleScoreRequests();

            // The instance is new, so Add cannot hit a duplicate key, and the result always holds
            // exactly one entry.
            requests.Add(playerRoundId, holeScoreRequest);

            return requests;
        }
        #endregion
    }
}
