/*
 * Picks the scorecard provider that fits the data at hand: a round game, a single player round, a
 * player-rounds set, or a competition leaderboard entry. The rounds and course services are
 * resolved from the Locator each time a provider that needs one is created.
 */
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.Services.ScoringEngine.Models;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition.LeaderBoard;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound;

namespace CyleRa.Compete.Services.CoursePlay.Providers
{
    public static class RoundScorecardProviderFactory
    {
        /// <summary>
        /// Expression-bodied, so the Locator is asked on every access, and the service must be
        /// registered before the first Create call that needs it.
        /// </summary>
        private static IPlayerRoundsService RoundsService => Locator.Get<IPlayerRoundsService>();
        private static IGolfCoursesService CoursesService => Locator.Get<IGolfCoursesService>();

        public static IRoundScorecardProvider Create(RoundGame roundGame)
        {
            return new RoundGameScorecardProvider(roundGame);
        }

        public static IRoundScorecardProvider Create(PlayerRoundDetail playerRound,
                                                     CompetitionSummary competition = null)
        {
            return new PlayerRoundScorecardProvider(RoundsService, playerRound, competition);
        }

        public static IRoundScorecardProvider Create(PlayerRounds playerRounds,
                                                     CompetitionSummary competition = null)
        {
            return new PlayerRoundsScorecardProvider(RoundsService, playerRounds, competition);
        }

        /// <summary>
        /// Only this leaderboard path uses the course service.
        /// </summary>
        public static IRoundScorecardProvider Create(CompetitionSummary competition,
                                                     IndividualLeaderBoardEntryBase leaderboardEntry)
        {
            return new LeaderboardEntryScorecardProvider(competition, leaderboardEntry, CoursesService);
        }
    }
}
