/*
 * Builds a scorecard from a PlayerRounds set already in hand, using its main round and its other
 * rounds instead of asking the rounds service.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.Services.ScoringEngine.Models;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound;

namespace CyleRa.Compete.Services.CoursePlay.Providers
{
    public class PlayerRoundsScorecardProvider : PlayerRoundScorecardProvider
    {
        protected PlayerRounds PlayerRounds { get; }

        public PlayerRoundsScorecardProvider(IPlayerRoundsService roundsService,
                                             PlayerRounds playerRounds,
                                             CompetitionSummary competition = null)
            : base(roundsService, playerRounds?.PlayerRound, competition)
        {
            // The base call reads playerRounds?.PlayerRound first, so a null set throws for the
            // null round in the base constructor before this check runs.
            this.PlayerRounds = playerRounds ?? throw new System.ArgumentNullException(nameof(playerRounds));
        }

        protected override Task<IList<PlayerRoundDetail>> GetOtherPlayerRounds()
        {
            // Returns null when the set has no other rounds.
            var otherRounds = this.PlayerRounds?.OtherRounds?.Cast<PlayerRoundDetail>()?.ToList();
            return Task.FromResult<IList<PlayerRoundDetail>>(otherRounds);
        }
    }
}
