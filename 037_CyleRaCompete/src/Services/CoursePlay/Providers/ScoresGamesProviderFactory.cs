/*
 * Creates providers that return both scores and games, either from a round scoring service or by
 * pairing a scorecard provider with a games-challenges provider for one player round.
 */
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Compete.Services.ScoringEngine.Interfaces;
using System;
using System.Linq;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfOuting;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound;

namespace CyleRa.Compete.Services.CoursePlay.Providers
{
    public static class ScoresGamesProviderFactory
    {
        public static IScoresGamesProvider Create(IRoundScoringService roundScoringService)
        {
            return new RoundScoringScoresGamesProvider(roundScoringService);
        }

        public static IScoresGamesProvider Create(PlayerRoundDetail playerRoundDetail)
        {
            var scoresProvider = RoundScorecardProviderFactory.Create(playerRoundDetail);
            var gamesProvider = GamesChallengesProviderFactory.Create(playerRoundDetail);
            // Scores and games come from two separate providers built from the same round and
            // combined into one.
            return new CompositeScoresGamesProvider(scoresProvider, gamesProvider);
        }

        /// <summary>
        /// The scores and games of the golfer's own round in an outing round: the player round
        /// whose player is playerGuid, else the first one.
        /// </summary>
        public static IScoresGamesProvider Create(GolfOutingRoundDetail golfOutingRound, Guid playerGuid)
        {
            var playerRounds = golfOutingRound?.PlayerRounds;
            // Rounds A (player X) and B (player Y) with playerGuid Y picks B, and an unknown guid
            // picks A; a null outing or no rounds gives null, and the scorecard provider's
            // constructor then throws ArgumentNullException.
            var playerRoundDetail = playerRounds?.FirstOrDefault(x => x.PlayerCustomerId == playerGuid) ?? playerRounds?.FirstOrDefault();
            return Create(playerRoundDetail);
        }
    }
}
