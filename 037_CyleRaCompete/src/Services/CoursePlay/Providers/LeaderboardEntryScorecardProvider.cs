/*
 * Builds a one-player round scorecard from a single competition leaderboard entry. The course name
 * comes from looking up the competition's default course through the golf courses service. The
 * hole layout and the scores both come from the entry's own hole list, converted by the base class
 * helpers. Handicap use and scoring format are read from the competition.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.Compete.Services.CoursePlay.Models;
using CyleRa.Compete.Services.Competitions.Util;
using CyleRa.Compete.Services.CoursePlay.Util;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition.LeaderBoard;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound;

namespace CyleRa.Compete.Services.CoursePlay.Providers
{
    public class LeaderboardEntryScorecardProvider : BaseRoundScorecardProvider
    {
        protected CompetitionSummary Competition { get; }
        protected IndividualLeaderBoardEntryBase LeaderboardEntry { get; }
        protected IGolfCoursesService CoursesService { get; }

        public LeaderboardEntryScorecardProvider(CompetitionSummary competition, IndividualLeaderBoardEntryBase leaderboardEntry, IGolfCoursesService coursesService)
        {
            // All three dependencies are required here, so the null-conditional checks on
            // Competition and LeaderboardEntry in later methods never short-circuit.
            Competition = competition ?? throw new ArgumentNullException(nameof(competition));
            LeaderboardEntry = leaderboardEntry ?? throw new ArgumentNullException(nameof(leaderboardEntry));
            CoursesService = coursesService ?? throw new ArgumentNullException(nameof(coursesService));
        }

        public override async Task<RoundScorecard> GetRoundScorecard()
        {
            var roundCourseId = Competition?
                .GetDefaultCourse()?
                .CourseId;
            // The course lookup is skipped when there is no default course or it has no id, and
            // CourseName is then left null.
            GolfCourse roundCourse = roundCourseId.HasValue
                ? await CoursesService.GetGolfCourseAsync(roundCourseId.Value)
                : null;

            var player = GetPlayerScorecard(LeaderboardEntry);
            // Hole details and scores are taken from the same entry, so the header matches the
            // single scorecard; no padding to a full round is applied.
            IList<HoleDetail> holeDetails = GetHoleDetails(LeaderboardEntry?.Holes);

            var useHandicapScoring = Competition.IsHandicapEnabled();
            var scoringFormat = Competition.GameFormat.GetScoringFormat();

            var roundScorecard = new RoundScorecard
            {
                CourseName = roundCourse?.CourseName,
                UseHandicapScoring = useHandicapScoring,
                ScoringFormat = scoringFormat,
                HoleDetails = holeDetails,
                Scorecards = new List<PlayerScorecard>
                {
                    player,
                }
            };

            return roundScorecard;
        }

        /// <summary>
        /// Pairs the entry's player profile, converted by GetPlayerProfile, with the hole scores
        /// converted from the entry's holes.
        /// </summary>
        protected PlayerScorecard GetPlayerScorecard(IndividualLeaderBoardEntryBase leaderboardEntry)
        {
            var playerProfile = leaderboardEntry?.PlayerProfile;

            var player = new PlayerScorecard
            {
                Player = GetPlayerProfile(playerProfile),
                Scores = GetHoleScores(leaderboardEntry?.Holes),
            };
            return player;
        }
    }
}
