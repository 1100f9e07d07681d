using System.Threading.Tasks;
using CyleRa.Compete.Services.CoursePlay.Models;
using CyleRa.Compete.Services.ScoringEngine.Models;
using CyleRa.Services.Graph.Abstractions.V2.Contracts.Scoring;

namespace CyleRa.Compete.Services.ScoringEngine.Interfaces
{
    /// <summary>
    /// Extensions to <see cref="IRoundScoringService"/>.
    /// </summary>
    public static class RoundScoringServiceExtensions
    {
        /// <summary>
        /// Updates the score for the specified player's round scorecard.
        /// </summary>
        /// <param name="roundScoringService">The round Scoring service.</param>
        /// <param name="playerRoundId">The player round identifier.</param>
        /// <param name="holeScoreRequest">The set hole score request.</param>
        /// <returns></returns>
        public static Task UpdateRoundScore(this IRoundScoringService roundScoringService, int playerRoundId,
            SetHoleScoreRequest holeScoreRequest)
        {
            // Create runs before the service check, so a null holeScoreRequest throws
            // ArgumentNullException even when the service is null.
            var holeRequests = Models.HoleScoreRequests.Create(playerRoundId, holeScoreRequest);
            // With a null service this returns a null Task, not a completed one, and awaiting it
            // throws NullReferenceException.
            return roundScoringService?.UpdateRoundScore(holeRequests);
        }

        /// <summary>
        /// Updates the score for the specified player's round scorecard.
        /// </summary>
        /// <param name="roundScoringService">The round Scoring service.</param>
        /// <param name="scoreUpdateRequest">The score update request.</param>
        /// <returns></returns>
        public static Task UpdateRoundScore(this IRoundScoringService roundScoringService,
            ScoreUpdateRequest scoreUpdateRequest)
        {
            var holeRequests = scoreUpdateRequest.GetHoleScoreRequests();
            // The same null-service rule applies here, so the result is a null Task.
            return roundScoringService?.UpdateRoundScore(holeRequests);
        }

        /// <summary>
        /// The round game as the service holds it; with forceRefresh a refresh of its player
        /// rounds is scheduled first.
        /// </summary>
        public static Task<RoundGame> GetRoundGame(this IRoundScoringService roundScoringService, bool forceRefresh)
        {
            if (forceRefresh)
            {
                roundScoringService.ScheduleRoundGameRefresh();
            }

            return roundScoringService.GetRoundGame();
        }
    }
}
