/*
 * Scores-and-games screen for a given player round. It fetches the round's shared scorecard from
 * the rounds service once and caches it. The side game count is the number of side game ids on
 * that scorecard. Nothing here clears the cache, so later reloads reuse it unless forceFetch is
 * passed.
 */
using System;
using System.Threading.Tasks;
using CyleRa.Compete.CoursePlay.ViewManagers;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.SharedScorecard;

namespace CyleRa.Compete.CoursePlay.ViewModels
{
    public class ScoresGamesViewModel : BaseScoresGamesViewModel
    {
        protected IPlayerRoundsService RoundsService { get; }

        protected PlayerRoundDetail PlayerRound { get; set; }
        
        protected SharedScorecard SharedScorecard { get; set; }

        public ScoresGamesViewModel(
            IScoresGamesViewManager viewManager,
            IPlayerRoundsService roundsService,
            PlayerRoundDetail playerRound) : base(viewManager)
        {
            RoundsService = roundsService ?? throw new ArgumentNullException(nameof(roundsService));
            // The player round is required because the shared scorecard id is read from it.
            PlayerRound = playerRound ?? throw new ArgumentNullException(nameof(playerRound));
        }

        protected override int SideGamesCount => SharedScorecard?.SideGameIds?.Count ?? 0;

        protected override Task GetRoundData()
        {
            return GetSharedScorecard();
        }

        protected async Task GetSharedScorecard(bool forceFetch = false)
        {
            if (SharedScorecard == null || forceFetch)
            {
                // Without a SharedScorecardId nothing is fetched, SharedScorecard stays null,
                // SideGamesCount is 0, and ReloadView forces Scorecard mode.
                if (PlayerRound?.SharedScorecardId is int scorecardId)
                {
                    var scorecardResponse = await RoundsService.GetSharedScorecardAsync(scorecardId);
                    SharedScorecard = scorecardResponse;
                }
            }
        }
    }
}
