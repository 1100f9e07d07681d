/*
 * Scores-and-games screen backed by the round scoring service, with the fetched RoundGame cached.
 * The constructor subscribes to RoundUpdated and Dispose unsubscribes. Each update clears the
 * cache and reloads the view, so the next GetRoundGame fetches fresh data.
 */
using System;
using System.Threading.Tasks;
using CyleRa.Compete.CoursePlay.ViewManagers;
using CyleRa.Compete.Services.ScoringEngine.Interfaces;
using CyleRa.Compete.Services.ScoringEngine.Models;

namespace CyleRa.Compete.CoursePlay.ViewModels
{
    public class ScoresGamesInRoundViewModel : BaseScoresGamesViewModel
    {
        protected IRoundScoringService RoundScoringService { get; }

        protected RoundGame RoundGame { get; set; }

        public ScoresGamesInRoundViewModel(
            IScoresGamesViewManager viewManager,
            IRoundScoringService roundScoringService) : base(viewManager)
        {
            RoundScoringService = roundScoringService ?? throw new ArgumentNullException(nameof(roundScoringService));

            // Removing before adding leaves this handler subscribed only once.
            RoundScoringService.RoundUpdated -= OnRoundUpdated;
            RoundScoringService.RoundUpdated += OnRoundUpdated;
        }

        public override void Dispose()
        {
            base.Dispose();

            RoundScoringService.RoundUpdated -= OnRoundUpdated;
        }

        protected override int SideGamesCount => RoundGame?.SideGames?.Count ?? 0;

        protected override Task GetRoundData()
        {
            return GetRoundGame();
        }

        protected async Task GetRoundGame(bool forceFetch = false)
        {
            // A cached game is reused unless it is null or forceFetch is set. GetRoundData never
            // forces, so refreshing depends on OnRoundUpdated clearing RoundGame.
            if (RoundGame == null || forceFetch)
            {
                var roundGame = await RoundScoringService.GetRoundGame();
                RoundGame = roundGame;
            }
        }

        protected void OnRoundUpdated(object sender, EventArgs e)
        {
            // Clearing first is what makes the reload fetch again instead of reusing the old game.
            RoundGame = null;
            ReloadView();
        }
    }
}
