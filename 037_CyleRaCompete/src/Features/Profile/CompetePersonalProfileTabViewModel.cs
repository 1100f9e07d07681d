/*
 * Loads the scoring section of the personal profile tab. The most recent rounds and the round
 * statistics are fetched in parallel and handed to the view together. Load runs this on the thread
 * pool.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using CyleRa.Compete.Base.ViewModels;
using CyleRa.Compete.Services.GraphApi.Interfaces;

namespace CyleRa.Compete.Features.Profile
{
    public class CompetePersonalProfileTabViewModel : BaseViewModel
    {
        private ICompetePersonalProfileTabViewManager ViewManager { get; set; }
        private IPlayerRoundsService RoundsService { get; }
        private IPlayerRoundStatsService StatsService { get; }
        /// <summary>
        /// This is the page size for the recent-rounds request; with the default of 5, page 1 holds
        /// up to five rounds.
        /// </summary>
        public int MaxRecentScoresLoaded { get; set; } = 5;
        public CompetePersonalProfileTabViewModel(ICompetePersonalProfileTabViewManager viewManager, IPlayerRoundsService roundsService, IPlayerRoundStatsService statsService) : base(viewManager)
        {
            ViewManager = viewManager ?? throw new ArgumentNullException(nameof(ViewManager));
            RoundsService = roundsService ?? throw new ArgumentNullException(nameof(roundsService));
            StatsService = statsService ?? throw new ArgumentNullException(nameof(statsService));
        }

        public void Initilize()
        {

        }

        public void Load(bool forceFetch = false)
        {
            Task.Run(async () => await LoadAsync(forceFetch));
        }

        protected async Task LoadAsync(bool forceFetch = false)
        {
            try
            {
                IsBusy(true);

                var roundsTask = RoundsService.GetPlayerRoundsAsync(1, MaxRecentScoresLoaded, true);
                var statsTask = StatsService.GetPlayerRoundStatisticsAsync(18);

                // Both requests start before this await, so they run concurrently. If either
                // fails, WhenAll throws, the view gets no data, and the error goes to HandleError.
                await Task.WhenAll(roundsTask, statsTask);

                var statsSummary = statsTask?.Result;

                // Rounds are sorted by TeeTimeUtc in ascending order, so the oldest loaded round
                // comes first. A null page or a null item list gives null rather than an empty
                // list.
                var recentRounds = roundsTask?.Result?.Items?.OrderBy(x => x.TeeTimeUtc)?.ToList();

                RunOnUiThread(() =>
                {
                    ViewManager.LoadScoringData(statsSummary, recentRounds);
                });
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }

            IsBusy(false);
        }
    }
}
