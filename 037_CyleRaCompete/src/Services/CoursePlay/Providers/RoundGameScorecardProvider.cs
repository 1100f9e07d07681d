/*
 * Builds a scorecard from a RoundGame, which already holds the course, the main round and the
 * other rounds, so no service is called. After the base build, it adds the competition's title and
 * scoring format when the game has a competition.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CyleRa.Compete.Services.ScoringEngine.Models;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound;
using CyleRa.Compete.Services.CoursePlay.Models;
using CyleRa.Compete.Services.CoursePlay.Util;
using CyleRa.Compete.Services.CoursePlay.Interfaces;

namespace CyleRa.Compete.Services.CoursePlay.Providers
{
    public class RoundGameScorecardProvider : BasePlayerRoundScorecardProvider
    {
        protected RoundGame RoundGame { get; }

        public RoundGameScorecardProvider(RoundGame roundGame)
        {
            this.RoundGame = roundGame ?? throw new System.ArgumentNullException(nameof(roundGame));
        }

        protected override Task<GolfCourse> GetGolfCourse()
        {
            return Task.FromResult(this.RoundGame.GolfCourse);
        }

        protected override Task<PlayerRoundDetail> GetMainPlayerRound()
        {
            // A null round passes through the cast and makes the base throw RoundNotFound.
            return Task.FromResult((PlayerRoundDetail)this.RoundGame.PlayerRound);
        }

        protected override Task<IList<PlayerRoundDetail>> GetOtherPlayerRounds()
        {
            // A null list of other rounds stays null, and the base then uses the main round alone.
            var otherRounds = this.RoundGame.OtherRounds?.Cast<PlayerRoundDetail>()?.ToList();
            return Task.FromResult<IList<PlayerRoundDetail>>(otherRounds);
        }

        public override async Task<RoundScorecard> GetRoundScorecard()
        {
            var scorecard = await base.GetRoundScorecard();
            var competition = this.RoundGame.Competition;
            if (scorecard != null && competition != null)
            {
                // This also sets the competition name shown on the card, which the player-round
                // provider does not.
                scorecard.CompetitionName = competition.Title;
                scorecard.ScoringFormat = competition.GameFormat.GetScoringFormat();
            }

            return scorecard;
        }
    }
}
