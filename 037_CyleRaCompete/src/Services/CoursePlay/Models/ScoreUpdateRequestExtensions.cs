/*
 * Turns a score update request into hole score requests for the scoring service. Each hole change
 * is converted to a SetPlayerRoundHole and appended, in input order, to the SetHoleScoreRequest
 * keyed by its player round id.
 */
using System.Collections.Generic;
using CyleRa.Compete.Services.ScoringEngine.Models;
using CyleRa.Services.Graph.Abstractions.V2.Contracts.Scoring;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound;

namespace CyleRa.Compete.Services.CoursePlay.Models
{
    public static class ScoreUpdateRequestExtensions
    {
        public static HoleScoreRequests? GetHoleScoreRequests(this ScoreUpdateRequest scoreUpdateRequest)
        {
            // A null request or null hole list yields null. An empty list yields an empty
            // collection.
            if (scoreUpdateRequest?.HoleScores == null)
                return null;

            var holeScoreRequests = new HoleScoreRequests();
            foreach (var holeScore in scoreUpdateRequest.HoleScores)
            {
                var playerRoundId = holeScore.PlayerRoundId;
                // The first change for a player round creates its request; later changes for the
                // same id append to it, and duplicate hole numbers are kept.
                if (!holeScoreRequests.TryGetValue(playerRoundId, out var setHoleScoreRequest))
                {
                    setHoleScoreRequest = holeScoreRequests[playerRoundId] = new SetHoleScoreRequest
                    {
                        HoleScores = new List<SetPlayerRoundHole>()
                    };
                }

                var playerRoundHole = GetPlayerRoundHole(holeScore);
                setHoleScoreRequest?.HoleScores?.Add(playerRoundHole);
            }
            return holeScoreRequests;
        }

        public static SetPlayerRoundHole GetPlayerRoundHole(this HoleScoreChange holeScoreChange)
        {
            var holeNumber = holeScoreChange.HoleNumber;
            // Missing putts and penalties become 0 here; missing strokes stay null.
            var putts = holeScoreChange.Putts.GetValueOrDefault();
            var penalties = holeScoreChange.Penalties.GetValueOrDefault();
            var strokes = holeScoreChange.Strokes;
            var fairwayhit = holeScoreChange.Fairway ?? FairwayHit.None;
            // Green in regulation means strokes ≤ par + putts − 2. For par 4 with 2 putts, 4
            // strokes gives true and 5 gives false. Missing strokes give false, and missing putts
            // count as 0, so par 4 with 2 strokes still qualifies.
            var greenInRegulation = strokes.HasValue && strokes.Value <= holeScoreChange.HolePar + putts - 2;

            // Values are narrowed to byte. Putts and penalties are always sent as numbers, while
            // gross strokes stay null when absent.
            return new SetPlayerRoundHole
            {
                HoleNumber = (byte)holeNumber,
                GrossStrokes = (byte?)strokes,
                PenaltyStrokes = (byte?)penalties,
                Putts = (byte?)putts,
                FairwayHit = fairwayhit,
                GreenInRegulation = greenInRegulation,
            };
        }
    }
}
