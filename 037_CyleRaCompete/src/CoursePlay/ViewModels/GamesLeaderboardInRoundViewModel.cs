/*
 * Keeps a side-games leaderboard current during a round by listening to the round scoring service.
 * Score and round updates both trigger a forced reload through the base view model. Finalizing a
 * round instead builds a provider from the finalized player round, fetches its side games,
 * rebuilds the items and refreshes the UI. Handlers are attached in the constructor and detached
 * in Dispose.
 */
using CyleRa.Compete.Base.ViewModels;
using CyleRa.Compete.CoursePlay.ViewManagers;
using CyleRa.Compete.Services.ScoringEngine.Interfaces;
using CyleRa.Compete.Services.ScoringEngine.Models;
using CyleRa.Social.Media;
using System;

namespace CyleRa.Compete.CoursePlay.ViewModels
{
    public class GamesLeaderboardInRoundViewModel : GamesLeaderboardViewModel
    {
        protected IRoundScoringService RoundScoringService { get; }

        public GamesLeaderboardInRoundViewModel(IGamesLeaderboardViewManager viewManager, IBitmapPhotoRepository photoRepository,
            IRoundScoringService roundScoringService)
            : base(viewManager, photoRepository)
        {
            RoundScoringService = roundScoringService ?? throw new ArgumentNullException(nameof(roundScoringService));

            // Detaching before attaching means this instance never ends up with two copies of the
            // same handler on the service.
            UnregisterEvents();
            RegisterEvents();
        }

        public override void Dispose()
        {
            base.Dispose();
            // The service's events hold references to this view model, so without this step it
            // would keep reloading after disposal.
            UnregisterEvents();
        }

        protected void RegisterEvents()
        {
            // Score and round changes share one handler, so either one causes a full forced
            // reload.
            RoundScoringService.ScoreUpdated += OnRoundUpdated;
            RoundScoringService.RoundUpdated += OnRoundUpdated;
            RoundScoringService.RoundFinalized += OnRoundFinalized;
        }
        protected void UnregisterEvents()
        {
            RoundScoringService.ScoreUpdated -= OnRoundUpdated;
            RoundScoringService.RoundUpdated -= OnRoundUpdated;
            RoundScoringService.RoundFinalized -= OnRoundFinalized;
        }

        protected void OnRoundUpdated(object sender, EventArgs e)
        {
            ReloadView(true);
        }

        protected void OnRoundFinalized(object sender, PlayerRounds playerRounds)
        {
            ExecuteLoadingTask(async () =>
            {
                // This uses a provider built from the finalized round rather than the view
                // manager's provider. A null argument hands a null player round to the factory.
                var provider = Compete.Services.CoursePlay.Providers.GamesChallengesProviderFactory.Create(playerRounds?.PlayerRound);
                var challenges = await provider.GetRoundSideGames();
                GamesChallenges = challenges;

                BuildSideGameItems();

                RunOnUiThread(ViewManager.UpdateUi);
            }, false);
        }
    }
}
