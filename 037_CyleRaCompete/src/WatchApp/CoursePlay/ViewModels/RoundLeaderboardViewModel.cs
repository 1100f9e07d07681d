/*
 * Loads the competition and its leaderboard for the round held by the round game manager, then
 * tells the view manager the rows are ready. Activating the view runs ReloadView on a background
 * task. That task fetches the competition first and then the leaderboard entries, because each row
 * is built with the loaded competition. Both results are kept on the instance once set, so later
 * reloads only re-notify the view. A null response from either fetch becomes
 * CompetitionNotFoundException, which HandleError turns into an alert.
 */
using CyleRa.Compete.Alerts.Models;
using CyleRa.Compete.Features.Competitions.ViewModels;
using CyleRa.Compete.WatchApp.CoursePlay.ViewManagers;
using CyleRa.Compete.WatchApp.Core.Interfaces;
using CyleRa.Compete.WatchApp.Core.ViewModels;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition.LeaderBoard;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CyleRa.Compete.WatchApp.CoursePlay.ViewModels
{
    public class RoundLeaderboardViewModel : BaseWatchViewModel
    {
        /// <summary>
        /// Stops ReloadView from starting overlapping loads. It is set before the background task
        /// starts and cleared at the task's end, including after a caught error.
        /// </summary>
        private bool isLoading;

        protected IRoundLeaderboardViewManager ViewManager => BaseViewManager as IRoundLeaderboardViewManager;
        protected IWatchRoundGameManager RoundGameManager { get; }
        protected IWatchCompetitionService CompetitionService { get; }

        public CompetitionDetail Competition { get; protected set; }
        public IList<LeaderboardItem> LeaderboardItems { get; protected set; }
        /// <summary>
        /// Falls back to 0 when there is no round game or it has no competition, and that 0 is
        /// passed to both service calls unchanged.
        /// </summary>
        protected int CompetitionId => RoundGameManager.WatchRoundGame?.Competition?.CompetitionId ?? default;

        public RoundLeaderboardViewModel(IRoundLeaderboardViewManager viewManager,
            IWatchRoundGameManager roundGameManager,
            IWatchCompetitionService competitionService)
            : base(viewManager)
        {
            this.RoundGameManager = roundGameManager ?? throw new ArgumentNullException(nameof(roundGameManager));
            this.CompetitionService = competitionService ?? throw new ArgumentNullException(nameof(competitionService));
        }

        public override void ViewActivated()
        {
            base.ViewActivated();

            ReloadView();
        }

        public override void ViewDeactivated()
        {
            base.ViewDeactivated();
        }

        public override void HandleError(Exception error)
        {
            // Only the not-found case gets its own alert; every other exception goes to the base
            // handler.
            if (error is CompetitionNotFoundException)
            {
                var alert = new Alert.Builder()
                    .SetTitle("Unable to get the competition leaderboard")
                    .Build();

                this.PresentAlert(alert);
                return;
            }

            base.HandleError(error);
        }

        protected void ReloadView()
        {
            // An activation while a load is still running returns here instead of starting a
            // parallel fetch.
            if (this.isLoading)
                return;

            this.isLoading = true;
            Task.Run(async () =>
            {
                this.IsBusy(true);
                try
                {
                    // Order matters: GetLeaderboard maps its entries using Competition, so the
                    // competition must be loaded first.
                    await this.GetCompetition();
                    await this.GetLeaderboard();

                    // The view manager is called on the UI thread because this code runs on a
                    // thread-pool task.
                    RunOnUiThread(() =>
                    {
                        this.ViewManager.OnLeaderboardItemsUpdated();
                    });
                }
                catch (Exception ex)
                {
                    // An error from either fetch skips the update notification, but the busy reset
                    // and flag clear below still run.
                    this.HandleError(ex);
                }

                this.IsBusy(false);
                this.isLoading = false;
            });
        }

        protected async Task GetCompetition()
        {
            // Fetched once per instance; a non-null Competition is reused on every reload.
            if (this.Competition == null)
            {
                this.Competition = await this.CompetitionService.GetCompetition(this.CompetitionId) ??
                    throw new CompetitionNotFoundException();
            }
        }

        protected async Task GetLeaderboard()
        {
            // Same caching as GetCompetition: the list is built once and then kept.
            if (this.LeaderboardItems == null)
            {
                var leaderboardItems = await this.CompetitionService.GetLeaderboard(this.CompetitionId) ??
                    throw new CompetitionNotFoundException();
                this.LeaderboardItems = this.BuildLeaderboardItems(leaderboardItems);
            }
        }

        protected virtual IList<LeaderboardItem> BuildLeaderboardItems(IList<IndividualLeaderBoardEntryBase> leaderboardItems)
        {
            if (leaderboardItems == null)
                return null;

            // Keeps entries whose Disqualified is false, plus withdrawn entries even if
            // disqualified, then maps each with the competition and sorts by Position ascending.
            // Example: entries (not disqualified), (disqualified, not withdrawn) and
            // (disqualified, withdrawn) keep the first and third.
            var results = leaderboardItems
                .Where(x => x.Disqualified == false || x.Withdrawn == true)
                .Select(x => LeaderboardItemUtil.GetLeaderboardItem(Competition, x))
                .OrderBy(x => x.Position)
                .ToList();

            return results;
        }
    }
}
