/*
 * Serves as a single entry point for a round's scorecard, its side games and edits to player
 * rounds, all based on a round game loaded from the round scoring service. The scorecard and side
 * game calls get a concrete provider for that round game from their factories and delegate to it.
 * Edits go straight back to the scoring service. Every call obtains the round game through
 * GetRoundGame, which routes the load through the RoundGameTask held for the provider's lifetime.
 */
using System;
using System.Threading.Tasks;
using CyleRa.Compete.Library;
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Compete.Services.CoursePlay.Models;
using CyleRa.Compete.Services.ScoringEngine.Interfaces;
using CyleRa.Compete.Services.ScoringEngine.Models;
using CyleRa.Services.Graph.Abstractions.V2.Contracts.Scoring;

namespace CyleRa.Compete.Services.CoursePlay.Providers
{
    public class RoundScoringScoresGamesProvider : IScoresGamesProvider, IRoundScorecardProvider, IGamesChallengesProvider
    {
        protected IRoundScoringService RoundScoringService { get; }
        protected SingleTask<RoundGame> RoundGameTask { get; }

        public RoundScoringScoresGamesProvider(IRoundScoringService roundScoringService)
        {
            RoundScoringService = roundScoringService ?? throw new ArgumentNullException(nameof(roundScoringService));
            RoundGameTask = new SingleTask<RoundGame>();
        }

        public async Task<RoundScorecard> GetRoundScorecard()
        {
            RoundGame roundGame = await GetRoundGame();
            // Both read paths fail with RoundGameDoesNotExist when no round game is found, before
            // any factory is asked for a provider.
            if (roundGame == null)
            {
                throw new RoundScoringException(RoundScoringError.RoundGameDoesNotExist);
            }
            
            IRoundScorecardProvider provider = RoundScorecardProviderFactory.Create(roundGame);
            var roundScorecard = await provider.GetRoundScorecard();
            return roundScorecard;
        }

        public async Task<GamesChallenges> GetRoundSideGames()
        {
            RoundGame roundGame = await GetRoundGame();
            if (roundGame == null)
            {
                throw new RoundScoringException(RoundScoringError.RoundGameDoesNotExist);
            }

            IGamesChallengesProvider provider = GamesChallengesProviderFactory.Create(roundGame);
            var roundGamesChallenges = await provider.GetRoundSideGames();
            return roundGamesChallenges;
        }

        public async Task UpdatePlayerRoundAsync(int playerRoundId, EditPlayerRoundRequest request)
        {
            // Unlike the read paths, a missing round game does not stop the update; the request is
            // sent with a null CompetitionId.
            RoundGame roundGame = await GetRoundGame();

            var updatePlayerRound = new UpdatePlayerRound
            {
                CompetitionId = roundGame?.Competition?.CompetitionId,
                PlayerRoundId = playerRoundId,
                Request = request,
            };
            await RoundScoringService.UpdatePlayerRound(updatePlayerRound);
        }

        /// <summary>
        /// The service's GetRoundGame method is passed as a delegate, so RoundGameTask controls
        /// when the load actually runs.
        /// </summary>
        protected Task<RoundGame> GetRoundGame()
        {
            return RoundGameTask.RunOrWaitAsync(RoundScoringService.GetRoundGame);
        }
    }
}
