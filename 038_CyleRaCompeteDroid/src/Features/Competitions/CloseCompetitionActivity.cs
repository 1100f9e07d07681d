using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.CoursePlay.Services;
using CyleRa.Compete.CoursePlay.ViewManagers;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Common.Scorecard;
using CyleRa.Compete.Droid.Features.Competitions.Leaderboard;
using CyleRa.Compete.Droid.Fragments;
using CyleRa.Compete.Features.Competitions.ViewModels;
using CyleRa.Compete.Services.Competitions.Interfaces;
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.Services.ReviewApp;
using CyleRa.Social.Media;

namespace CyleRa.Compete.Droid.Features.Competitions
{
    /// <summary>
    /// The host's review of a competition's results before ending it (CloseCompetitionViewModel):
    /// the leaderboard rows, then the summary once it is closed.
    /// </summary>
    [Activity]
    public class CloseCompetitionActivity : BaseActivity, ICloseCompetitionViewManager
    {
        public const string CompetitionIdParamName = "CompetitionIdParamName";

        protected CloseCompetitionViewModel viewModel;
        protected CompetitionDetailAdapter adapter;

        protected RecyclerView RecyclerView => FindViewById<RecyclerView>(Resource.Id.competition_detail_list);
        protected TextView ActionButton => FindViewById<TextView>(Resource.Id.competition_detail_action_btn);

        public static void ShowCloseCompetition(Context context, long competitionId)
        {
            var intent = new Intent(context, typeof(CloseCompetitionActivity));
            intent.PutExtra(CompetitionIdParamName, competitionId);
            context.StartActivity(intent);
        }

        public long CompetitionId { get; protected set; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_competition_detail);
            CompetitionId = Intent.GetLongExtra(CompetitionIdParamName, 0);

            adapter = new CompetitionDetailAdapter();
            RecyclerView.SetLayoutManager(new LinearLayoutManager(this));
            RecyclerView.SetAdapter(adapter);
            ActionButton.Text = "End Competition";
            ActionButton.Click += (sender, e) => viewModel.TryToCloseCompetition();

            viewModel = CreateViewModel();
            viewModel.Initialize();
            viewModel.Load();
        }

        protected virtual CloseCompetitionViewModel CreateViewModel()
        {
            var competitionsService = Locator.Get<ICompetitionDetailsService>();
            var divisionsService = Locator.Get<ICompetitionDivisionsService>();
            var entriesService = Locator.Get<ICompetitionEntriesService>();
            var leaderboardsService = Locator.Get<ICompetitionLeaderboardsService>();
            var photoRepository = Locator.Get<IBitmapPhotoRepository>();
            var reviewAppService = Locator.Get<IReviewAppService>();

            return new CloseCompetitionViewModel(this, competitionsService, divisionsService, entriesService, leaderboardsService, photoRepository, reviewAppService);
        }

        public void IsBusy(bool isBusy)
        {
            IsBusySpinnerXDialogFragment.IsBusy(this, isBusy);
        }

        public void CompetitionDetailsResponse(List<BaseCompDetailItem> itemsList)
        {
            adapter.Items = itemsList ?? new List<BaseCompDetailItem>();
            adapter.NotifyDataSetChanged();
        }

        /// <summary>
        /// The closed competition's winner and leaderboard button take the place of the review.
        /// </summary>
        public void ShowCloseCompetitionSummary(List<BaseCompDetailItem> items)
        {
            ActionButton.Visibility = ViewStates.Gone;
            CompetitionDetailsResponse(items);
        }

        public void ShowPlayerScorecard(IRoundScorecardProvider scorecardProvider, PlayerInfo playerInfo)
        {
            var dialog = BaseBottomSheetXDialogFragment.GetInstance();
            dialog.Title = "Player Scorecard";

            var dataStore = Locator.Get<ICoursePlayDataContainer>();
            dataStore.Put(scorecardProvider, "ScorecardProviderKey", true);
            dataStore.Put(playerInfo, "PlayerInfoKey", true);

            dialog.Fragment = PlayerScorecardFragment.NewInstance();
            dialog.ShowNow(SupportFragmentManager, "ScorecardDialog");
        }

        public void ShowLeaderboard(long id)
        {
            LiveLeaderboardActivity.ShowLiveLeaderboardActivity(this, id);
        }

        public void ShowCompetitionDetail()
        {
            CompetitionDetailActivity.ShowCompetitionDetails(this, CompetitionId);
            Finish();
        }

        protected override void Dispose(bool disposing)
        {
            viewModel?.Dispose();
            base.Dispose(disposing);
        }
    }
}
