/*
 * Picks the side-games provider that matches where a round comes from: a round game, a player
 * round, or an outing round, which is passed on to the player-round path. The services are looked
 * up through Locator each time a property is read, so every Create call uses whatever the locator
 * returns at that moment.
 */
namespace CyleRa.Compete.Services.CoursePlay.Providers
{
    using CyleRa.Compete.Bootstrapping;
    using CyleRa.Compete.Services.CoursePlay.Interfaces;
    using CyleRa.Compete.Services.GraphApi.Interfaces;
    using CyleRa.Compete.Services.ScoringEngine.Models;
    using System.Linq;
    using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfOuting;
    using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound;

    public static class GamesChallengesProviderFactory
    {
        private static ISideGamesService SideGamesService
            => Locator.Get<ISideGamesService>();

        private static IPlayerRoundsService PlayerRoundsService
            => Locator.Get<IPlayerRoundsService>();

        /// <summary>
        /// A round-game provider needs only the side-games service.
        /// </summary>
        public static IGamesChallengesProvider Create(RoundGame roundGame)
        {
            return new RoundGameSideGamesProvider(GamesChallengesProviderFactory.SideGamesService, roundGame);
        }

        /// <summary>
        /// A player-round provider also takes the rounds service, which it uses to fetch the
        /// round's shared scorecard.
        /// </summary>
        public static IGamesChallengesProvider Create(PlayerRoundDetail playerRoundDetail)
        {
            return new PlayerRoundSideGamesProvider(GamesChallengesProviderFactory.SideGamesService, GamesChallengesProviderFactory.PlayerRoundsService, playerRoundDetail);
        }

        /// <summary>
        /// An outing round's games are those of its first player round (the caller's own); with
        /// no outing round or no player round there is no provider.
        /// </summary>
        public static IGamesChallengesProvider Create(GolfOutingRoundDetail golfOutingRound)
        {
            var playerRoundDetail = golfOutingRound?.PlayerRounds?.FirstOrDefault();
            return playerRoundDetail == null ? null : Create(playerRoundDetail);
        }
    }
}
