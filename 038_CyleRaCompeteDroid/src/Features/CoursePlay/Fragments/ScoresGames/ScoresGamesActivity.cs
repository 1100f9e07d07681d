using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using AndroidX.ViewPager2.Widget;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.CoursePlay.Services;
using CyleRa.Compete.CoursePlay.ViewManagers;
using CyleRa.Compete.CoursePlay.ViewModels;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Features.CoursePlay.Fragments;
using CyleRa.Compete.Droid.Features.CoursePlay.Fragments.RoundSetup;
using CyleRa.Compete.Droid.Fragments;
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Compete.Services.ScoringEngine.Interfaces;
using CyleRa.Compete.Util;
using Google.Android.Material.Button;
using AndroidX.AppCompat.Widget;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Activities
{
    /// <summary>
    /// Scores and games of the round in play: the scorecard page and, when the round has side
    /// games, the games page, switched by a toggle. The pages read the provider from the course
    /// play data container under "ScorecardProviderKey".
    /// </summary>
    [Activity]
    public class ScoresGamesActivity : BaseXActivity, IScoresGamesViewManager, IScoresGamesFragmentProvider, MaterialButtonToggleGroup.IOnButtonCheckedListener
    {
        public const string IsStartingViewParamName = "IsStartingViewParamName";
        public const string IsScorecardOnlyParamName = "IsScorecardOnlyParamName";
        protected const string ScorecardProviderKey = "ScorecardProviderKey";
        protected const string PlayerRoundKey = "ScoresGamesPlayerRoundKey";

        protected BaseScoresGamesViewModel ViewModel { get; set; }
        protected ScoresGamesFragmentStateAdapter PagerAdapter { get; set; }
        protected ViewPager2 ViewPager { get; set; }
        protected Toolbar Toolbar { get; set; }
        protected MaterialButtonToggleGroup ToggleGroup { get; set; }
        protected MaterialButton ScorecardBtn { get; set; }
        protected MaterialButton GamesBtn { get; set; }

        /// <summary>
        /// True when the round opens on this screen rather than on round scoring.
        /// </summary>
        protected bool IsStartingView { get; set; }
        protected bool IsScorecardOnly { get; set; }

        public IScoresGamesProvider ScoresGamesProvider { get; protected set; }

        /// <summary>
        /// Opens the round in play; its provider comes from the round scoring service.
        /// </summary>
        public static void StartActivity(Activity activity, bool isStartingView, bool isScorecardOnly = false)
        {
            if (activity == null)
                return;

            var scoresGamesProvider = Locator.Get<ICompeteRoundScoringService>().ScoresGamesProvider;
            Locator.Get<ICoursePlayDataContainer>().Put(scoresGamesProvider, ScorecardProviderKey);

            var intent = new Intent(activity, typeof(ScoresGamesActivity));
            intent.PutExtra(IsStartingViewParamName, isStartingView);
            intent.PutExtra(IsScorecardOnlyParamName, isScorecardOnly);
            activity.StartActivity(intent);
        }

        public static void StartActivity(Activity activity, IScoresGamesProvider scoresGamesProvider)
        {
            if (activity == null)
                return;

            Locator.Get<ICoursePlayDataContainer>().Put(scoresGamesProvider, ScorecardProviderKey);
            activity.StartActivity(new Intent(activity, typeof(ScoresGamesActivity)));
        }

        /// <summary>
        /// Stores the provider and round of a finished round for the pages and opens the given
        /// screen.
        /// </summary>
        protected static void StartActivity(Activity activity, System.Type activityType, IScoresGamesProvider scoresGamesProvider, CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound.PlayerRoundDetail playerRound)
        {
            if (activity == null)
                return;

            var dataContainer = Locator.Get<ICoursePlayDataContainer>();
            dataContainer.Put(scoresGamesProvider, ScorecardProviderKey);
            dataContainer.Put(playerRound, PlayerRoundKey);
            activity.StartActivity(new Intent(activity, activityType));
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.activity_scores_games);

            IsStartingView = Intent?.GetBooleanExtra(IsStartingViewParamName, false) ?? false;
            IsScorecardOnly = Intent?.GetBooleanExtra(IsScorecardOnlyParamName, false) ?? false;

            Locator.Get<ICoursePlayDataContainer>().TryGet(ScorecardProviderKey, out IScoresGamesProvider scoresGamesProvider);
            ScoresGamesProvider = scoresGamesProvider;

            ViewModel = CreateViewModel();
            SetupView();

            // The round's first screen opens under its ready-to-play summary (golfers and games);
            // changes made there refresh this screen.
            if (IsStartingView && savedInstanceState == null)
            {
                RoundSummarySetupFragment.ShowRoundSummarySetupBottomSheet(SupportFragmentManager, () => ViewModel?.ViewActivated());
            }
        }

        protected override void OnResume()
        {
            base.OnResume();
            ViewModel.ViewActivated();
        }

        protected override void OnDestroy()
        {
            ViewModel?.Dispose();
            base.OnDestroy();
        }

        protected virtual BaseScoresGamesViewModel CreateViewModel()
        {
            return new ScoresGamesInRoundViewModel(this, Locator.Get<IRoundScoringService>());
        }

        protected virtual void SetupView()
        {
            Toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            // A starting view is the round's first screen, so it has no screen to go back to.
            if (!IsStartingView && Toolbar != null)
            {
                Toolbar.NavigationClick += (sender, e) => Finish();
            }

            ToggleGroup = FindViewById<MaterialButtonToggleGroup>(Resource.Id.scoresGames_toggleGroup);
            ToggleGroup.SingleSelection = true;
            ToggleGroup.SelectionRequired = true;
            ToggleGroup.AddOnButtonCheckedListener(this);

            ScorecardBtn = FindViewById<MaterialButton>(Resource.Id.scoresGames_scorecardBtn);
            ScorecardBtn.Text = TextResource.Scorecard;
            GamesBtn = FindViewById<MaterialButton>(Resource.Id.scoresGames_gamesBtn);
            GamesBtn.Text = TextResource.GamesAndWagers;

            ViewPager = FindViewById<ViewPager2>(Resource.Id.scoresGames_viewPager);
            PagerAdapter = new ScoresGamesFragmentStateAdapter(SupportFragmentManager, Lifecycle, this);
            PagerAdapter.FragmentsCount = 1;
            ViewPager.Orientation = ViewPager2.OrientationHorizontal;
            ViewPager.UserInputEnabled = false;
            ViewPager.Adapter = PagerAdapter;

            ToggleGroup.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// The round in play is scored and ended on its scorecard; the screens of rounds already
        /// played show it read-only.
        /// </summary>
        public virtual BaseRoundScorecardFragment CreateScorecardFragment()
        {
            return RoundScorecardSaveFragment.NewInstance();
        }

        public virtual BaseScorecardGamesChallenges CreateGamesChallengesFragment()
        {
            return GamesLeaderBoardInRoundFragment.NewInstance();
        }

        public void OnButtonChecked(MaterialButtonToggleGroup group, int checkedId, bool isChecked)
        {
            if (!isChecked)
                return;

            ViewModel.SetViewMode(checkedId == Resource.Id.scoresGames_gamesBtn ? ScoresGamesViewMode.GamesAndChallenges : ScoresGamesViewMode.Scorecard);
        }

        public virtual void IsBusy(bool isBusy)
        {
            IsBusySpinnerDialogFragment.IsBusy(this, isBusy);
        }

        /// <summary>
        /// The games page is there only when the round has side games and the screen is not
        /// opened for the scorecard alone.
        /// </summary>
        public virtual void UpdateUi()
        {
            if (Toolbar != null)
            {
                Toolbar.Title = ViewModel.TitleText;
            }

            var showGames = !IsScorecardOnly && !ViewModel.ViewModeToggleHidden;
            ToggleGroup.Visibility = showGames ? ViewStates.Visible : ViewStates.Gone;

            var fragmentsCount = showGames ? 2 : 1;
            if (PagerAdapter.FragmentsCount != fragmentsCount)
            {
                PagerAdapter.FragmentsCount = fragmentsCount;
                PagerAdapter.NotifyDataSetChanged();
            }
        }

        public virtual void OnViewModeChanged()
        {
            var page = ViewModel.ViewMode == ScoresGamesViewMode.GamesAndChallenges ? 1 : 0;
            (page == 1 ? GamesBtn : ScorecardBtn).Checked = true;
            ViewPager.SetCurrentItem(page, false);
        }
    }
}
