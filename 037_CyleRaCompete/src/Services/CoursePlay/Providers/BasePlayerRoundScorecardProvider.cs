/*
 * Builds a stroke-play round scorecard from a main player round plus any other rounds, while
 * subclasses decide where the rounds and the course come from. GetRoundScorecard calls
 * GetMainPlayerRound, then GetOtherPlayerRounds, then GetGolfCourse. It passes the combined list
 * to the hole-detail and per-player scorecard builders inherited from BaseRoundScorecardProvider.
 * The main round always comes first in that list, and it alone decides handicap scoring and which
 * scorecards are editable.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Compete.Services.CoursePlay.Models;
using CyleRa.Compete.Services.ScoringEngine.Models;
using CyleRa.Compete.Services.ScoringEngine.Util;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound;

namespace CyleRa.Compete.Services.CoursePlay.Providers
{
    public abstract class BasePlayerRoundScorecardProvider : BaseRoundScorecardProvider
    {
        protected abstract Task<GolfCourse> GetGolfCourse();
        protected abstract Task<PlayerRoundDetail> GetMainPlayerRound();

        /// <summary>
        /// By default there are no other rounds, and GetRoundScorecard treats this null result as
        /// an empty list.
        /// </summary>
        protected virtual Task<IList<PlayerRoundDetail>> GetOtherPlayerRounds()
        {
            return Task.FromResult<IList<PlayerRoundDetail>>(null);
        }

        public override async Task<RoundScorecard> GetRoundScorecard()
        {
            // A missing main round stops the build with a RoundNotFound scorecard error instead of
            // returning an empty card.
            var mainPlayerRound = await this.GetMainPlayerRound() ?? throw new ScorecardException(ScorecardError.RoundNotFound);

            // Combine rounds.
            var playerRounds = await GetOtherPlayerRounds();
            playerRounds ??= new List<PlayerRoundDetail>();
            // Inserting at index 0 keeps the main round first, so its scorecard leads the list of
            // player scorecards.
            playerRounds.Insert(0, mainPlayerRound);

            // Get course.
            var course = await this.GetGolfCourse();

            // Build RoundScorecard model.
            var scorecard = new RoundScorecard
            {
                CourseName = course?.CourseName,
                UseHandicapScoring = mainPlayerRound.HandicapPercentage > 0,
                ScoringFormat = ScoringFormat.Stroke,
                HoleDetails = this.GetHoleDetails(playerRounds),
                Scorecards = this.GetPlayerScorecards(playerRounds, mainPlayerRound)
            };

            return scorecard;
        }

        protected PlayerScorecard GetPlayerScorecard(int holeCount,
                                                     PlayerRoundDetail playerRound,
                                                     PlayerRoundDetail mainPlayerRound)
        {
            var player = playerRound?.GetMainCustomerProfile();
            var finalized = playerRound?.IsFinalized ?? false;
            var scorecardId = playerRound?.PlayerRoundId ?? 0;
            var holeScores = this.GetHoleScores(playerRound?.Holes);

            // A scorecard is editable only if its round is not finalized and shares the main
            // round's tee group, so the main round's own card stays editable until it is
            // finalized.
            return new PlayerScorecard
            {
                ScorecardId = scorecardId,
                PlayerRoundId = playerRound?.PlayerRoundId ?? 0,
                Editable = !finalized && playerRound.TeeGroupId == mainPlayerRound?.TeeGroupId,
                Player = this.GetPlayerProfile(player),
                Scores = this.GetPaddedHoleScores(holeCount, holeScores),
                PlayerRoundDetail = playerRound
            };
        }

        protected IList<PlayerScorecard> GetPlayerScorecards(IList<PlayerRoundDetail> playerRounds,
                                                             PlayerRoundDetail mainPlayerRound)
        {
            // The hole count is worked out once over all rounds and passed to every scorecard, so
            // each player's scores are padded against the same count.
            int holeCount = this.GetHoleNumberCount(playerRounds);

            return playerRounds?.Select(x => this.GetPlayerScorecard(holeCount, x, mainPlayerRound))?.ToList();
        }
    }
}
