/*
 * Base fragment for the round setup screen before play. The constructor reads a player round id
 * and a round configuration from the shared course-play data container. OnCreateView inflates the
 * layout and builds a RoundJoinViewModel from the services that subclasses supply, then wires the
 * views, the button and the list in that order. The view model calls back through the
 * IRoundJoinViewManager members: UpdateUi, IsBusy and the abstract navigation methods. Each resume
 * reactivates the view model, and pressing the button hands the work to the view model's primary
 * action.
 */
using System;
using Android.OS;
using Android.Runtime;
using AndroidX.SwipeRefreshLayout.Widget;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.CoursePlay.Interfaces;
using CyleRa.Compete.CoursePlay.Services;
using CyleRa.Compete.CoursePlay.ViewManagers;
using CyleRa.Compete.CoursePlay.ViewModels;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Features.CoursePlay.Adapters;
using CyleRa.Compete.Droid.Fragments;
using CyleRa.Compete.Droid.Util;
using static CyleRa.Compete.Services.Analytics.Compete;
using CyleRa.Compete.Services.Analytics.Util;
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.Services.ScoringEngine.Interfaces;
using CyleRa.Compete.Util;
using Cylera.Mobile.Services.AuthenticationService;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments
{
    public abstract class BaseRoundJoinFragment : BaseFragment, 
        ISwipeRefreshContainer,
        IRoundJoinViewManager
    {
        /// <summary>
        /// Each service is supplied by a subclass and read once in CreateViewModel, so all of them
        /// must be usable by the time OnCreateView runs.
        /// </summary>
        protected abstract IAuthenticationService AuthService { get; }
        protected abstract IPlayerRoundsService RoundsService { get; }
        protected abstract IGolfCoursesService CoursesService { get; }
        protected abstract ISideGamesService SideGamesService { get; }
        protected abstract ISideGameChallengesService ChallengesService { get; }
        protected abstract IRoundScoringService RoundScoringService { get; }
        protected abstract IRoundSettingsService RoundSettingsService { get; }

        /// <summary>
        /// These navigation methods are part of the view-manager contract the view model calls; the
        /// concrete fragment decides where each one leads.
        /// </summary>
        public abstract void ShowTeesSelectView();
        public abstract void ShowHandicapEditView();
        
        public abstract void ContinueToActiveRoundView();
        public abstract void ContinueToShowScorecard();
        
        protected IRoundConfiguration RoundConfig { get; } 

        /// <summary>
        /// Both values are read at construction and the TryGet results are not checked, so whatever
        /// the out values hold is kept as is.
        /// </summary>
        public BaseRoundJoinFragment()
        {
            var dataContainer = Locator.Get<ICoursePlayDataContainer>();
            dataContainer.TryGet("PlayerRoundIdKey", out int playerRoundId);
            dataContainer.TryGet("RoundConfigKey", out IRoundConfiguration roundConfig);
            
            PlayerRoundId = playerRoundId;
            RoundConfig = roundConfig;
        }
        
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
        
        protected RoundJoinViewModel ViewModel { get; set; }
        protected RoundJoinAdapter Adapter { get; set; }

        public SwipeRefreshLayout SwipeRefresh { get; protected set; }
        protected View ContentView { get; set; }
        protected RecyclerView RecyclerView { get; set; }
        protected Button PrimaryActionButton { get; set; }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.FragmentRoundJoin, container, false);
            // The view model has to exist before the setup calls, because CreateAdapter passes it
            // to the adapter and the button handler reads it.
            ViewModel = CreateViewModel();
            
            SetupView(view);
            SetupButtons();
            SetupRecyclerView();

            return view;
        }

        public override void OnResume()
        {
            base.OnResume();
            
            // Runs on every resume, not only the first, so the view model is reactivated each time
            // the screen comes back.
            ViewModel.ViewActivated();
            Analytics.SetScreen(ScreenName.GPSCasualSetup);
        }
        
        protected virtual RoundJoinViewModel CreateViewModel()
        {
            return new RoundJoinViewModel(
                this,
                RoundConfig, 
                AuthService,
                RoundsService,
                CoursesService,
                SideGamesService,
                ChallengesService,
                RoundScoringService,
                RoundSettingsService);
        }

        protected void SetupView(View view)
        {
            InitToolbar(view, TextResource.RoundSetup, true);
            SwipeRefresh = view.FindViewById<SwipeRefreshLayout>(Resource.Id.swipe_refresh_layout);
            RecyclerView = view.FindViewById<RecyclerView>(Resource.Id.recycler_view);
            PrimaryActionButton = view.FindViewById<Button>(Resource.Id.primary_action_button);
            
            FragmentUtil.SetShowProgressOnly(this);
        }
        
        protected void SetupButtons()
        {
            // These are only the starting text and style; UpdateUi later replaces them with the
            // view model's text and enabled state.
            PrimaryActionButton.Text = TextResource.StartRound;
            ThemingUtil.ApplyStyle(PrimaryActionButton, ControlStyle.DefaultButton);
            PrimaryActionButton.Click += PrimaryButtonPressed;
        }

        protected void SetupRecyclerView()
        {
            RecyclerView.LayoutManager layoutManager = new LinearLayoutManager(Context);
            RecyclerView.SetLayoutManager(layoutManager);
            RecyclerView.SetItemAnimator(new DefaultItemAnimator());
        
            // CreateAdapter is virtual so a subclass can supply its own adapter; it reads
            // ViewModel, so it must run after CreateViewModel.
            Adapter = CreateAdapter();
            RecyclerView.SetAdapter(Adapter);
        }

        protected virtual RoundJoinAdapter CreateAdapter()
        {
            return new RoundJoinAdapter(ViewModel);
        }
        
        protected void PrimaryButtonPressed(object sender, EventArgs e)
        {
            ViewModel.PerformPrimaryAction();
        }

        /// <summary>
        /// Shows or hides the busy spinner dialog on the hosting Activity.
        /// </summary>
        public virtual void IsBusy(bool isBusy)
        {
            IsBusySpinnerDialogFragment.IsBusy(Activity, isBusy);
        }
        
        public int PlayerRoundId { get; }
        
        public void OnNotAuthenticated()
        {
        }
        
        /// <summary>
        /// Refreshes the list first, then copies the view model's enabled flag and text onto the
        /// button. The style follows the flag just set: an enabled button gets DefaultButton and a
        /// disabled one gets SecondaryButton.
        /// </summary>
        public void UpdateUi()
        {
            RefreshViewAdapterSafely(RecyclerView);
            PrimaryActionButton.Enabled = ViewModel.PrimaryActionEnabled;
            PrimaryActionButton.Text = ViewModel.PrimaryActionText;
            
            if (PrimaryActionButton.Enabled)
            {
                ThemingUtil.ApplyStyle(PrimaryActionButton, ControlStyle.DefaultButton);
            }
            else 
            {
                ThemingUtil.ApplyStyle(PrimaryActionButton, ControlStyle.SecondaryButton);
            }
        }
    }
}
