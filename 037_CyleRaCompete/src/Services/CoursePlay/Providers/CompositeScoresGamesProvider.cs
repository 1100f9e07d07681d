/*
 * Presents one object that meets the scores-games, round-scorecard and games-challenges contracts
 * by forwarding each call to one of two injected providers. Scorecard reads and player-round edits
 * go to the scorecard provider, and side-game reads go to the games-challenges provider. The class
 * keeps no state beyond those two references, so any required call order is whatever the
 * underlying providers need.
 */
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Compete.Services.CoursePlay.Models;
using System;
using System.Threading.Tasks;
using CyleRa.Services.Graph.Abstractions.V2.Contracts.Scoring;

namespace CyleRa.Compete.Services.CoursePlay.Providers
{
    /// <summary>
    /// Composite scores and games provider.
    /// </summary>
    public class CompositeScoresGamesProvider : IScoresGamesProvider, IRoundScorecardProvider, IGamesChallengesProvider
    {
        #region Protected Properties

        /// <summary>
        /// Receives every scorecard read and player-round update; set once in the constructor and
        /// never replaced.
        /// </summary>
        protected IRoundScorecardProvider RoundScorecardProvider { get; }
        protected IGamesChallengesProvider GamesChallengesProvider { get; }

        #endregion
        //--------------------------------------------------------------

        #region Ctor

        public CompositeScoresGamesProvider(
            IRoundScorecardProvider roundScorecardProvider,
            IGamesChallengesProvider gamesChallengesProvider)
        {
            // Both references are checked here, so every forwarding method can use them without
            // its own null check.
            RoundScorecardProvider = roundScorecardProvider 
                ?? throw new ArgumentNullException(nameof(roundScorecardProvider));
            GamesChallengesProvider = gamesChallengesProvider
                ?? throw new ArgumentNullException(nameof(gamesChallengesProvider));
        }

        #endregion
        //--------------------------------------------------------------

        #region IRoundScorecardProvider implementation

        /// <summary>
        /// Gets the round scorecard.
        /// </summary>
        /// <returns>The round scorecard.</returns>
        public Task<RoundScorecard> GetRoundScorecard()
        {
            // Returns the delegate's task directly rather than awaiting it, so results and
            // exceptions reach the caller unchanged.
            return RoundScorecardProvider.GetRoundScorecard();
        }

        /// <summary>
        /// Updates a players round to reflect a change from the ui
        /// </summary>
        public async Task UpdatePlayerRoundAsync(int playerRoundId, EditPlayerRoundRequest request)
        {
            // Edits coming from the UI are passed through with the same round id and request, with
            // no validation at this layer.
            await RoundScorecardProvider?.UpdatePlayerRoundAsync(playerRoundId, request);
        }
        #endregion

        //--------------------------------------------------------------

        #region IGamesChallengesProvider implementation

        /// <summary>
        /// Gets the games challenges records for the round.
        /// </summary>
        /// <returns>The round games.</returns>
        public Task<GamesChallenges> GetRoundSideGames()
        {
            // Side-game data comes only from the games-challenges provider; the scorecard provider
            // is not involved.
            return GamesChallengesProvider.GetRoundSideGames();
        }

        #endregion

        //--------------------------------------------------------------
    }
}
