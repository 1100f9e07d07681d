using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Cylera.Mobile.Services.Common.EventArguments;

namespace CyleRa.CoursePlay.Service.BackendRoundScorecard
{
    /// <summary>
    /// The scored rounds kept by the scoring backend: pages of the user's rounds (kept until
    /// ClearHistoryCache), a round's detail and deleting a round.
    /// </summary>
    public class BackendRoundScorecardManager
    {
        public const int PageSize = 20;
        public const string UserIdFilterPrefix = "userId:eq:";

        private readonly IScoringRoundApi roundApi;
        private readonly ICoursePlayCache cache;
        private IScorecardHistoryPresenter presenter;
        private PagedList<RoundData> history;
        private int loadingCount;

        /// <summary>
        /// Set by the screen when a round is in progress; an empty history then offers to resume it.
        /// </summary>
        public bool resume;

        public BackendRoundScorecardManager(IScoringRoundApi roundApi, ICoursePlayCache cache)
        {
            this.roundApi = roundApi ?? throw new ArgumentNullException(nameof(roundApi));
            this.cache = cache ?? throw new ArgumentNullException(nameof(cache));
        }

        public void SetScorecardPresenter(IScorecardHistoryPresenter scorecardPresenter)
        {
            UnsetScorecardPresenter(presenter);
            presenter = scorecardPresenter;
            presenter.QueryScorecardHistoryEvent += OnQueryScorecardHistory;
            presenter.QueryScorecardDetailEvent += OnQueryScorecardDetail;
            presenter.DeleteScorecardIdEvent += OnDeleteScorecard;
        }

        public void UnsetScorecardPresenter(IScorecardHistoryPresenter scorecardPresenter)
        {
            if (scorecardPresenter == null || scorecardPresenter != presenter)
                return;
            presenter.QueryScorecardHistoryEvent -= OnQueryScorecardHistory;
            presenter.QueryScorecardDetailEvent -= OnQueryScorecardDetail;
            presenter.DeleteScorecardIdEvent -= OnDeleteScorecard;
            presenter = null;
        }

        public void ClearHistoryCache() => history = null;

        public bool IsLoading() => loadingCount > 0;

        private async void OnQueryScorecardHistory(object sender, BoolEventArgs e) => await LoadHistoryAsync(e.Value);

        private async void OnQueryScorecardDetail(object sender, IntEventArgs e) =>
            await RunAsync(async () => presenter?.OnScorecardDetail(await roundApi.GetRoundAsync(e.Value)));

        private async void OnDeleteScorecard(object sender, IntEventArgs e) =>
            await RunAsync(async () =>
            {
                await roundApi.DeleteRoundAsync(e.Value);
                // The screen has already taken the round out of the list it shows, which is this
                // cached list.
                if (history != null)
                    history.Total--;
                presenter?.OnScorecardDeleted();
            });

        /// <summary>
        /// Shows the kept pages, loading the first one when none is kept; queryMore loads the next
        /// page while the server has more.
        /// </summary>
        public async Task LoadHistoryAsync(bool queryMore)
        {
            if (history != null && (!queryMore || history.Data.Count >= history.Total))
            {
                ShowHistory();
                return;
            }

            await RunAsync(async () =>
            {
                var userId = await GetScoringUserIdAsync();
                if (userId == null)
                {
                    presenter?.RequireAuthentication(ScorecardHistoryResource.LoginToViewScorecardsTitle,
                        ScorecardHistoryResource.LoginToViewScorecardsMessage, ScorecardHistoryResource.LoginToViewScorecardsAction);
                    return;
                }

                var page = await roundApi.GetRoundsAsync(UserIdFilterPrefix + userId, PageSize, history?.Data.Count ?? 0);
                if (history == null)
                {
                    history = new PagedList<RoundData>();
                }
                foreach (var round in page?.Data ?? new List<RoundData>())
                {
                    history.Data.Add(round);
                }
                history.Total = page?.Total ?? history.Data.Count;
                ShowHistory();
            });
        }

        private void ShowHistory()
        {
            if (history.Data.Count > 0)
            {
                presenter?.OnScorecardHistory(history);
                return;
            }

            presenter?.ShowNoScorecards(
                resume ? ScorecardHistoryResource.ResumeScoredTitle : ScorecardHistoryResource.NoRoundsScoredTitle,
                ScorecardHistoryResource.NoRoundsScoredMessage,
                resume ? ScorecardHistoryResource.ResumeScoredTitle : ScorecardHistoryResource.NoRoundsScoredAction);
        }

        /// <summary>
        /// The signed-in user's scoring account; none kept means nobody is signed in to scoring.
        /// </summary>
        private async Task<int?> GetScoringUserIdAsync()
        {
            try
            {
                return (await cache.GetScoringUserAsync())?.User?.Id;
            }
            catch (KeyNotFoundException)
            {
                return null;
            }
        }

        private async Task RunAsync(Func<Task> action)
        {
            Interlocked.Increment(ref loadingCount);
            presenter?.UpdateLoadingUi();
            try
            {
                await action();
            }
            catch (Exception e)
            {
                presenter?.OnException(e);
            }
            finally
            {
                Interlocked.Decrement(ref loadingCount);
                presenter?.UpdateLoadingUi();
            }
        }
    }
}
