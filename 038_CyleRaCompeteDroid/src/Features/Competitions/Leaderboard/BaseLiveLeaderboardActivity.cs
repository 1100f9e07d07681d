/*
 * Shows a competition's live leaderboard in a list; subclasses decide how the view model is built.
 * OnCreate reads the competition id from the intent, then creates and initializes the view model
 * before wiring the views, and each OnResume and each pull-to-refresh asks the view model to load
 * again. Results come back through the view-manager methods. LeaderboardResponse installs a fresh
 * adapter and the header texts, and LeaderboardLoadMoreResponse appends a page to that adapter.
 * The remaining callbacks show busy state, errors and bottom-sheet dialogs.
 */
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Base.ViewManagers;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.CoursePlay.Services;
using CyleRa.Compete.CoursePlay.ViewManagers;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Common.Scorecard;
using CyleRa.Compete.Droid.Fragments;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Features.Competitions.ViewModels;
using static CyleRa.Compete.Services.Analytics.Compete;
using CyleRa.Compete.Services.Analytics.Util;
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.Services.Subscriptions.Services;
using CyleRa.Social.Media;
using Xamarin.Essentials;

namespace CyleRa.Compete.Droid.Features.Competitions.Leaderboard
{
    [Activity]
    public abstract class BaseLiveLeaderboardActivity : BaseActivity, SwipeRefreshLayout.IOnRefreshListener, ILiveLeaderboardViewManager
    {

        protected LiveLeaderboardViewModel viewModel;
        /// <summary>
        /// Key of the long intent extra that holds the competition id; launchers write it and
        /// OnCreate reads it.
        /// </summary>
        public const string CompetitionIdParamName = "CompetitionIdParamName";

        /// <summary>
        /// Called once from OnCreate, after CompetitionId has already been set from the intent.
        /// </summary>
        protected abstract LiveLeaderboardViewModel CreateViewModel();

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.LiveLeaderboardActivity);
            // A missing extra yields 0, which still reaches the view model as the competition id.
            CompetitionId = Intent.GetLongExtra(CompetitionIdParamName, 0);

            viewModel = CreateViewModel();
            viewModel.Initialize();

            SetScreenTitle("Live Scoring");
            SetupView();
        }

        /// <summary>
        /// These properties call FindViewById on every access rather than caching the views.
        /// </summary>
        protected RecyclerView RecyclerView => FindViewById<RecyclerView>(Resource.Id.recycler_view);
        protected TextView CompetitionNameText => FindViewById<TextView>(Resource.Id.competition_name_text);
        protected TextView CompetitionFormatText => FindViewById<TextView>(Resource.Id.competition_format_text);
        protected ImageView CompetitionFormatImg => FindViewById<ImageView>(Resource.Id.competition_format_img);
        protected SwipeRefreshLayout SwipeRefresh => FindViewById<SwipeRefreshLayout>(Resource.Id.swipe_refresh);

        protected override void OnResume()
        {
            base.OnResume();

            // Runs on every resume, including the first one right after OnCreate, so returning
            // from another screen reloads the leaderboard.
            viewModel.Load();
            Analytics.SetScreen(ScreenName.Leaderboard);
        }

        protected void SetupView()
        {
            RecyclerView.LayoutManager layoutManager = new LinearLayoutManager(this);
            RecyclerView.SetLayoutManager(layoutManager);
            // No adapter is set here; the list stays empty until LeaderboardResponse supplies one.
            RecyclerView.SetItemAnimator(new DefaultItemAnimator());

            // The format label and its icon both open the same format explanation.
            CompetitionFormatText.Click += CompetitionFormatClick;
            CompetitionFormatImg.Click += CompetitionFormatClick;
            SwipeRefresh.SetOnRefreshListener(this);
        }

        private void CompetitionFormatClick(object sender, System.EventArgs e) => viewModel.ShowCompetitionFormatInfo();

        /// <summary>
        /// The empty catch lets base.Dispose run even if a step throws; an exception from the view
        /// model's Dispose skips the handler removal after it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                viewModel.Dispose();
                CompetitionFormatText.Click -= CompetitionFormatClick;
                CompetitionFormatImg.Click -= CompetitionFormatClick;
            }
            catch
            {
            }

            base.Dispose(disposing);
        }

        public long CompetitionId { get; set; }

        /// <summary>
        /// Shows or hides the shared busy-spinner dialog on this activity.
        /// </summary>
        public void IsBusy(bool isBusy) =>
            IsBusySpinnerDialogFragment.IsBusy(this, isBusy);

        /// <summary>
        /// The next page's rows take the place of the load-more row at the end of the list.
        /// </summary>
        public void LeaderboardLoadMoreResponse(System.Collections.Generic.List<BaseLeaderboardItem> items)
        {
            // Relies on LeaderboardResponse having already installed a LiveLeaderboardAdapter.
            var adapter = (LiveLeaderboardAdapter)RecyclerView.GetAdapter();
            // Every load-more row is removed before the page is added. If the new page ends with
            // its own load-more row, that row becomes the only one in the list.
            adapter.Items.RemoveAll(x => x is LeaderboardLoadMore);
            adapter.Items.AddRange(items);
            // Rebinds every row, not only the appended ones.
            adapter.NotifyDataSetChanged();
        }

        public void LeaderboardResponse(CyleRa.Services.Graph.Abstractions.V2.Models.Competition.CompetitionDetail competition, System.Collections.Generic.List<BaseLeaderboardItem> items)
        {
            // A new adapter replaces the old one, so a full reload drops any pages that load-more
            // had appended.
            RecyclerView.SetAdapter(new LiveLeaderboardAdapter(items));
            CompetitionNameText.Text = competition.Title;
            CompetitionFormatText.Text = viewModel.GetGameFormatName(competition.GameFormat);
        }

        public void OnError(System.Exception error)
        {
            Compete.Errors.ErrorUtil.HandleError(error);
        }

        public void ShowCompetitionFormatInfo(string title, string message)
        {
            var dialog = BaseBottomSheetDialogFragment.GetInstance();
            dialog.Title = title;
            dialog.HtmlInfo = message;
            // ShowNow commits the fragment transaction at once instead of queuing it.
            dialog.ShowNow(SupportFragmentManager, "CompetitionFormatInfoDialog");
        }

        public void OnRefresh()
        {
            viewModel.Load();
            // The pull indicator is switched off right after Load is called, not when new data
            // arrives.
            SwipeRefresh.Refreshing = false;
        }

        public void ShowPlayerScorecard(IRoundScorecardProvider scorecardProvider, PlayerInfo playerInfo)
        {
            var dialog = BaseBottomSheetDialogFragment.GetInstance();
            dialog.Title = "Player Scorecard";

            // The scorecard provider and the player reach the fragment through the shared
            // course-play data container under fixed string keys, not through fragment arguments.
            var dataStore = Locator.Get<ICoursePlayDataContainer>();
            dataStore.Put(scorecardProvider, "ScorecardProviderKey", true);
            dataStore.Put(playerInfo, "PlayerInfoKey", true);

            var scorecardFragment = PlayerScorecardFragment.NewInstance();

            dialog.Fragment = scorecardFragment;
            dialog.ShowNow(SupportFragmentManager, "ScorecardDialog");
        }
    }
}
