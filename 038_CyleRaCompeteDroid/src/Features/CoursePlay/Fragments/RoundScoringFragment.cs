/*
 * Drives the on-course scoring screen. OnCreate makes the view model, and OnCreateView inflates a
 * navigation bar and two child containers. OnViewCreated then places a map fragment and a scoring
 * summary fragment, wires their callbacks to view model methods and calls Initialize. The view
 * model reports back through IRoundScoringViewManager, and the fragment copies its texts into the
 * bar and summary labels when the hole or GPS stats change. RoundScoringFragment resolves the
 * services from the locator and supplies the concrete child fragments and screens.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Base.ViewManagers;
using CyleRa.Compete.CoursePlay.Services;
using CyleRa.Compete.CoursePlay.ViewManagers;
using CyleRa.Compete.CoursePlay.ViewModels;
using CyleRa.Compete.Device.Services.Managers;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Features.CoursePlay.Activities;
using CyleRa.Compete.Droid.Library;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Navigation.Models;
using static CyleRa.Compete.Services.Analytics.Compete;
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Compete.Services.ScoringEngine.Models;
using AndroidX.SwipeRefreshLayout.Widget;
using CyleRa.Compete.Services.Analytics.Util;
using Object = Java.Lang.Object;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments
{
    public abstract class BaseRoundScoringFragment : BaseFragment, IRoundScoringViewManager, ISwipeRefreshContainer
    {
        protected RoundScoringViewModel ViewModel { get; set; }

        protected BaseScoringMapFragment MapViewFragment { get; set; }

        protected BaseScoringSummaryFragment ScoringFragment { get; set; }

        public SwipeRefreshLayout SwipeRefresh { get; protected set; }
			
        protected ViewGroup NavigationBarView { get; set; }

        protected Button NavigationBarTitleButton { get; set; }

        protected Button NavigationBarRightButton { get; set; }

        protected Button NavigationBarLeftButton { get; set; }

        protected ViewGroup ContainerView { get; set; }

        #region Properties

        /// <summary>
        /// Subclasses decide where these services come from; CreateViewModel reads them when
        /// OnCreate runs.
        /// </summary>
        protected abstract IRoundGameManager RoundGameManager { get; }

        protected abstract ICompeteRoundScoringService RoundScoringService { get; }

        protected abstract IRoundSettingsService RoundSettingsService { get; }

        protected abstract DeviceHardwareCoordinator HardwareCoordinator { get; }
        #endregion

        #region Lifecycle
        public override void OnCreate (Bundle savedInstanceState)
        {
            base.OnCreate (savedInstanceState);
            // Created in OnCreate so the view model exists before OnViewCreated, OnStart and the
            // child fragment setup read it; subclasses change its type by overriding
            // CreateViewModel.
            ViewModel = CreateViewModel();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_round_scoring, container, false);

            // SetupView must run first because it fills the navigation bar and container
            // properties that OnResume and later handlers use.
            SetupView(view);
            SetupNavigationBar();
            SetupOverlayViews();

            return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
			
            // The map fragment goes first, and overrides such as the competition one rely on
            // MapViewFragment being set after the base call; Initialize is called only once both
            // children and their callbacks are assigned.
            SetupMapViewFragment();
            SetupScoringFragment();

            ViewModel.Initialize();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            
            ViewModel.Dispose();
            
            MapViewFragment = null;
            ScoringFragment = null;
        }

        public override void OnStart()
        {
            base.OnStart ();
			
            ViewModel.ViewActivated();
        }
		
        public override void OnResume()
        {
            base.OnResume();
			
            // Handlers are added here and removed in OnPause, so each pause and resume cycle
            // leaves one subscription per button.
            NavigationBarTitleButton.Click += NavigationBarTitleButtonPressed;
            NavigationBarLeftButton.Click += NavigationBarLeftButtonPressed;
            NavigationBarRightButton.Click += NavigationBarRightButtonPressed;

            Analytics.SetScreen(ScreenName.GPSScoring);
        }
		
        public override void OnPause()
        {
            base.OnPause();
			
            NavigationBarTitleButton.Click -= NavigationBarTitleButtonPressed;
            NavigationBarLeftButton.Click -= NavigationBarLeftButtonPressed;
            NavigationBarRightButton.Click -= NavigationBarRightButtonPressed;
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
		
            ViewModel.ViewDeactivated();
        }
        #endregion

        #region View Management		
        /// <summary>
        /// Default view model built from the four abstract services; subclasses override this to
        /// pass the same arguments plus their own.
        /// </summary>
        public virtual RoundScoringViewModel CreateViewModel()
        {
            return new RoundScoringViewModel(this, RoundGameManager, RoundScoringService, 
                    RoundSettingsService, HardwareCoordinator);
        }
        
        public abstract BaseScoringMapFragment CreateMapViewFragment();
        
        public abstract BaseScoringSummaryFragment CreateScoringFragment();
        
        protected virtual void SetupView(View view)
        {
            NavigationBarView = view.FindViewById<ViewGroup>(Resource.Id.navigation_bar);
            NavigationBarTitleButton = view.FindViewById<Button>(Resource.Id.navigation_bar_title_button);
            NavigationBarRightButton = view.FindViewById<Button>(Resource.Id.navigation_bar_right_button);
            NavigationBarLeftButton = view.FindViewById<Button>(Resource.Id.navigation_bar_left_button);
            ContainerView = view.FindViewById<ViewGroup>(Resource.Id.container);
        }

        protected virtual void SetupNavigationBar()
        {
		        
        }
		
        protected virtual void SetupMapViewFragment()
        {
            // Called from OnViewCreated after ViewModel exists; the map fragment replaces whatever
            // the container view holds.
            MapViewFragment = CreateMapViewFragment();
            MapViewFragment.ViewFullScorecard = ViewModel.ViewFullScorecard;

            ChildFragmentManager.BeginTransaction()
                .Replace(Resource.Id.container, MapViewFragment)
                .Commit();
        }
		
        protected virtual void SetupScoringFragment()
        {
            // The summary gets four callbacks (previous hole, next hole, finish round and full
            // scorecard), each forwarded to the view model, and is placed in the summary
            // container.
            ScoringFragment = CreateScoringFragment();
            ScoringFragment.SelectPreviousHole = ViewModel.SelectPreviousHole;
            ScoringFragment.SelectNextHole = ViewModel.SelectNextHole;
            ScoringFragment.FinishRound = ViewModel.FinishRound;
            ScoringFragment.ViewFullScorecard = ViewModel.ViewFullScorecard;

            ChildFragmentManager.BeginTransaction()
                .Replace(Resource.Id.scoring_summary_container, ScoringFragment)
                .Commit();
        }
		
        protected virtual void SetupOverlayViews()
        {

        }

        protected void NavigationBarTitleButtonPressed(object sender, EventArgs e)
        {

        }

        protected void NavigationBarLeftButtonPressed(object sender, EventArgs e)
        {
            MainActivity.ShowMainActivity(Activity, FeatureItem.CoursePlay, true);
        }
		
        protected void NavigationBarRightButtonPressed(object sender, EventArgs e)
        {
            ViewModel.ViewRoundOptions();
        }
		
        protected void EditScoreButtonPressed(object sender, EventArgs e)
        {

        }
        #endregion

        #region IRoundScoringViewManager	
        public abstract void ShowRoundSettings();

        public abstract void ShowGolferManagement();

        public abstract void ShowRoundScorecard(IScoresGamesProvider scoresGamesProvider);

        /// <summary>
        /// Virtual, so subclasses can change how busy state is displayed; the default uses the
        /// ShowOrHideProgress extension.
        /// </summary>
        public virtual void IsBusy(bool isBusy)
        {
            this.ShowOrHideProgress(isBusy);
        }

        public bool IsVisible => base.IsVisible;

        public void OnRoundGameLoaded(RoundGame roundGame)
        {
            // Only the map fragment is notified, and only if it exists; the roundGame argument is
            // not read here.
            MapViewFragment?.NotifyRoundGameLoaded();
        }

        public void OnRoundGameEnded()
        {
            Activity?.Finish();
        }

        public void OnSelectedHoleChanged(int holeNumber)
        {
            // holeNumber is not read; every text comes from the view model's current values.
            NavigationBarTitleButton.Text = ViewModel.ViewTitle;
			
            ScoringFragment.CurrentHoleLabel.Text = ViewModel.CurrentHoleText;
            ScoringFragment.PreviousHoleButton.Text = ViewModel.PriorHoleText;
            ScoringFragment.NextHoleButton.Text = ViewModel.NextHoleText;

            // Next hole is visible exactly when finish is hidden, so the two swap. For example,
            // when FinishRoundHidden is false, next becomes invisible and finish fades to alpha 1.
            ScoringFragment.NextHoleButton.Visibility = ViewModel.FinishRoundHidden
                ? ViewStates.Visible : ViewStates.Invisible;

            var finishRoundButton = ScoringFragment.FinishRoundButton;

            var alpha = ViewModel.FinishRoundHidden ? 0 : 1;

            // The button is made visible at the start of every fade so a fade-in can be seen, and
            // set invisible at the end only if the flag is still hidden when the 300 ms animation
            // finishes.
            var animationListener = new AnimatorListener
            {
                AnimatorStart = animation => { finishRoundButton.Visibility = ViewStates.Visible; },
                AnimatorEnd = animation =>
                {
                    if (ViewModel.FinishRoundHidden)
                    {
                        finishRoundButton.Visibility = ViewStates.Invisible;
                    }
                }
            };		
			
            // Enabled changes at once, so the button stops taking taps before its fade-out ends.
            finishRoundButton.Enabled = !ViewModel.FinishRoundHidden;

            finishRoundButton.Animate()
                .SetDuration(300)
                .Alpha(alpha)
                .SetListener(animationListener)
                .Start();
        }

        public void OnGpsStatsUpdated()
        {	
            // Copies the par, handicap and distance texts the view model already holds into the
            // summary labels.
            ScoringFragment.ParLabel.Text = ViewModel.HoleParText;
            ScoringFragment.HandicapLabel.Text = ViewModel.HoleHandicapText;
            ScoringFragment.DistanceValueLabel.Text = ViewModel.DistanceText;
            ScoringFragment.DistanceUnitLabel.Text = ViewModel.DistanceUnit;
        }
        #endregion	
    }

    /// <summary>
    /// Concrete scoring screen; each service property is expression-bodied, so it resolves from the
    /// locator on every read.
    /// </summary>
    public class RoundScoringFragment : BaseRoundScoringFragment
    {
        #region Properties

        protected override IRoundGameManager RoundGameManager => Locator.Get<IRoundGameManager>();
        
        protected override ICompeteRoundScoringService RoundScoringService => Locator.Get<ICompeteRoundScoringService>();

        protected override IRoundSettingsService RoundSettingsService => Locator.Get<IRoundSettingsService>();
        
        protected override DeviceHardwareCoordinator HardwareCoordinator => Locator.Get<DeviceHardwareCoordinator>();
        #endregion
        
        /// <summary>
        /// Returns the auto-scoring subclass, so screens created through this factory get the
        /// AutoScoringRoundScoringViewModel.
        /// </summary>
        public static RoundScoringFragment NewInstance()
        {
            return new AutoScoringRoundScoringFragment();
        }
        
        #region View Management	
        public override BaseScoringMapFragment CreateMapViewFragment()
        {
            return ScoringMapFragment.NewInstance();
        }

        public override BaseScoringSummaryFragment CreateScoringFragment()
        {
            return ScoringSummaryFragment.NewInstance();
        }
        #endregion

        #region IRoundScoringViewManager
        /// <summary>
        /// Settings, golfer management and the scorecard each open in their own activity started
        /// from the hosting Activity; the scorecard receives the given provider.
        /// </summary>
        public override void ShowRoundSettings()
        {
            StartActivity(new Intent(Activity, typeof(RoundScoringSettingsActivity)));
        }

        public override void ShowGolferManagement()
        {
            StartActivity(new Intent(Activity, typeof(RoundManageGolfersActivity)));
        }
        
        public override void ShowRoundScorecard(IScoresGamesProvider scoresGamesProvider)
        {
            ScoresGamesActivity.StartActivity(Activity, scoresGamesProvider);
        }
        #endregion
    }
}
