/*
 * Supplies a scorecard for one known player round and takes the course from that round. It asks
 * the rounds service for the other rounds in the group. When a competition is given, the
 * competition's format replaces the default stroke format, and the competition id goes along with
 * any round edits. The round and the service are required at construction, and the competition is
 * optional.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Compete.Services.CoursePlay.Models;
using CyleRa.Compete.Services.CoursePlay.Util;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.Services.ScoringEngine.Util;
using CyleRa.Services.Graph.Abstractions.V2.Contracts.Scoring;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound;

namespace CyleRa.Compete.Services.CoursePlay.Providers
{
    public class PlayerRoundScorecardProvider : BasePlayerRoundScorecardProvider
    {
        protected IPlayerRoundsService RoundsService { get; }
        protected virtual PlayerRoundDetail PlayerRound { get; }
        protected CompetitionSummary Competition { get; }

        public PlayerRoundScorecardProvider(IPlayerRoundsService roundsService,
                                            PlayerRoundDetail playerRound,
                                            CompetitionSummary competition = null)
        {
            this.RoundsService = roundsService ?? throw new ArgumentNullException(nameof(roundsService));
            this.PlayerRound = playerRound ?? throw new ArgumentNullException(nameof(playerRound));
            this.Competition = competition;
        }

        protected override Task<PlayerRoundDetail> GetMainPlayerRound()
        {
            return Task.FromResult(this.PlayerRound);
        }

        protected override async Task<IList<PlayerRoundDetail>> GetOtherPlayerRounds()
        {
            // Each call queries the service again and casts its OtherRounds to PlayerRoundDetail;
            // a null response or null list yields null, which the base treats as no other rounds.
            var playerRounds = await this.RoundsService.GetPlayerRoundsAsync(this.PlayerRound);
            return playerRounds?.OtherRounds?.Cast<PlayerRoundDetail>()?.ToList();
        }

        protected override Task<GolfCourse> GetGolfCourse()
        {
            // The course comes from the round itself, so a round without one gives a scorecard
            // with no course name.
            return Task.FromResult(this.PlayerRound.GolfCourse);
        }

        public override async Task<RoundScorecard> GetRoundScorecard()
        {
            var scorecard = await base.GetRoundScorecard();
            // Without a competition, the stroke format set by the base stays.
            if (scorecard != null && this.Competition != null)
            {
                scorecard.ScoringFormat = this.Competition.GameFormat.GetScoringFormat();
            }
            
            return scorecard;
        }

        public override async Task UpdatePlayerRoundAsync(int playerRoundId, EditPlayerRoundRequest request)
        {
            // With no competition, a null competition id is sent.
            await this.RoundsService.UpdatePlayerRoundAsync(playerRoundId, request, this.Competition?.CompetitionId);
        }
    }
}
