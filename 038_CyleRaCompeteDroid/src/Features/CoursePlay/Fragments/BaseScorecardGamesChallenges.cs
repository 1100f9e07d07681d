/*
 * Base fragment for a vertical list of side-game leaderboard groups, backed by a
 * GamesLeaderboardViewModel that a subclass supplies through CreateViewModel. OnCreate takes the
 * scores provider out of the shared course-play data container and stores it in
 * GamesChallengesProvider before the view model is built. OnCreateView attaches a group adapter to
 * the list and only then initializes the view model. IsBusy and UpdateUi are the view-manager
 * callbacks that show the spinner and redraw the list.
 */
using System;

using Android.OS;
using Android.Views;

using AndroidX.RecyclerView.Widget;

using CyleRa.Compete.Base.ViewManagers;
using CyleRa.Compete.CoursePlay.ViewManagers;
using CyleRa.Compete.CoursePlay.ViewModels;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Common.Views;
using CyleRa.Compete.Droid.Fragments;
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.CoursePlay.Services;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.Challenges;
using FFImageLoading.Transformations;
using FFImageLoading;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments
{
    public abstract class BaseScorecardGamesChallenges : BaseXFragment, IGamesLeaderboardViewManager
    {
        protected RecyclerView recyclerView;

        protected ScorecardGameChallengeGroupAdapter adapter;

        protected abstract GamesLeaderboardViewModel CreateViewModel();

        protected GamesLeaderboardViewModel ViewModel { get; set; }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            var dataContainer = Locator.Get<ICoursePlayDataContainer>();
            // The provider has to be stored under this key beforehand; when the out value comes
            // back null, the check on the next line throws ArgumentNullException and fragment
            // creation fails.
            dataContainer.TryGet("ScorecardProviderKey", out IScoresGamesProvider gamesChallengesProvider);
            GamesChallengesProvider = gamesChallengesProvider ?? throw new ArgumentNullException("GamesChallengesProvider");
            // Runs after GamesChallengesProvider is assigned, so a CreateViewModel override can
            // already read it.
            ViewModel = CreateViewModel();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.game_active_round_leaderboard_fragment, container, false);
            SetupView(view);
            // Initialize is called only after SetupView has attached the adapter to the list.
            ViewModel.Initialize();

            return view;
        }

        protected virtual void SetupView(View view)
        {
            recyclerView = view.FindViewById<RecyclerView>(Resource.Id.ActionList);

            var layoutManager = new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false);

            recyclerView.SetLayoutManager(layoutManager);
            recyclerView.SetItemAnimator(new DefaultItemAnimator());

            // The adapter reads SideGameItems from the view model on every count and bind, so it
            // holds no list of its own.
            adapter = new ScorecardGameChallengeGroupAdapter(ViewModel);

            recyclerView.SetAdapter(adapter);
        }

        protected override void Dispose(bool disposing)
        {
            ViewModel.Dispose();
            ViewModel = null;

            base.Dispose(disposing);
        }

        public IGamesChallengesProvider GamesChallengesProvider { get; set; }

        public void IsBusy(bool isBusy) => IsBusySpinnerDialogFragment.IsBusy(Activity, isBusy);


        public void UpdateUi()
        {
            // Each group row that gets rebound builds a fresh inner adapter in its SetUi, so the
            // nested lists follow the view model's current items.
            RefreshViewAdapterSafely(recyclerView);
        }
    }
}
