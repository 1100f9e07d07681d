/*
 * Screen that lists a player's past rounds in a swipe-menu list backed by RoundHistoryViewModel.
 * OnCreateView builds the view model, then the views, the list and an optional static view, in
 * that order. OnResume and OnPause activate and deactivate the view model, and Dispose unhooks
 * pull-to-refresh before disposing it. The view model reports back through the view-manager
 * methods: not authenticated shows the login overlay, while an empty or updated history hides it
 * and an update also reloads the adapter. RoundHistoryFragment resolves its services from Locator,
 * presents the login overlay and opens the scorecard history activity.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Runtime;
using AndroidX.SwipeRefreshLayout.Widget;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Com.Teldazo.Smrv;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.CoursePlay.ViewManagers;
using CyleRa.Compete.CoursePlay.ViewModels;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Features.Authentication.Views;
using CyleRa.Compete.Droid.Features.CoursePlay.Activities;
using CyleRa.Compete.Droid.Features.CoursePlay.Adapters;
using CyleRa.Compete.Droid.Fragments;
using static CyleRa.Compete.Services.Analytics.Compete;
using CyleRa.Compete.Services.Analytics.Util;
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.Util;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Compete.Navigation.Models;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments
{
    public abstract class BaseRoundHistoryFragment : BaseFragment,
        IRoundHistoryViewManager
    {
        protected abstract IAuthenticationService AuthService { get; }
        protected abstract IPlayerRoundsService RoundsService { get; }

        /// <summary>
        /// The login hooks are abstract so a subclass chooses how sign-in is presented and
        /// dismissed.
        /// </summary>
        protected abstract void ShowLoginView();
        protected abstract void HideLoginView();
        public abstract void ShowRoundScorecard(PlayerRoundDetail playerRound, IScoresGamesProvider scoresGamesProvider);
        
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
        
        protected RoundHistoryViewModel ViewModel { get; set; }
        protected RoundHistoryAdapter Adapter { get; set; }

        protected SwipeRefreshLayout SwipeRefresh { get; set; }
        protected SwipeMenuRecyclerView RecyclerView { get; set; }
        protected ViewGroup ContainerView { get; set; }
        protected View StaticView { get; set; }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.FragmentRoundHistory, container, false);
            ViewModel = CreateViewModel();
            
            SetupView(view);
            SetupRecyclerView();
            SetupStaticView();

            return view;
        }
        
        /// <summary>
        /// The unsubscribe is wrapped in try/catch, so if SwipeRefresh is still null because
        /// OnCreateView never ran, the exception is swallowed and the view model is still disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            
            try
            {
                SwipeRefresh.Refresh -= SwipeRefreshRefresh;
            }
            catch { }
            
            ViewModel?.Dispose();
        }
        
        public override void OnResume()
        {
            base.OnResume();
            
            ViewModel.ViewActivated();
            Analytics.SetScreen(ScreenName.RoundHistory);
        }

        /// <summary>
        /// Pairs with ViewActivated in OnResume, so the view model is only active while the screen
        /// is in the foreground.
        /// </summary>
        public override void OnPause()
        {
            base.OnPause();
            
            ViewModel.ViewDeactivated();
        }
        
        public virtual RoundHistoryViewModel CreateViewModel()
        {
            return new RoundHistoryViewModel(this, AuthService, RoundsService);
        }

        protected virtual void SetupView(View view)
        {
            InitToolbar(view, TextResource.RoundHistory, true);
            ContainerView = view.FindViewById<ViewGroup>(Resource.Id.containerView);
            SwipeRefresh = view.FindViewById<SwipeRefreshLayout>(Resource.Id.swipe_refresh_layout);
            RecyclerView = view.FindViewById<SwipeMenuRecyclerView>(Resource.Id.recycler_view);
        }
        
        protected virtual void SetupRecyclerView()
        {
            // The type is fully qualified because the RecyclerView property here is a
            // SwipeMenuRecyclerView, so a bare RecyclerView.LayoutManager would bind to the
            // property rather than to the widget type.
            AndroidX.RecyclerView.Widget.RecyclerView.LayoutManager layoutManager = new LinearLayoutManager(Context);
            RecyclerView.SetLayoutManager(layoutManager);
            
            RecyclerView.SetItemAnimator(new DefaultItemAnimator());
            
            Adapter = new RoundHistoryAdapter(ViewModel);
            RecyclerView.SetAdapter(Adapter);
            // This subscription is the one Dispose removes.
            SwipeRefresh.Refresh += SwipeRefreshRefresh;
        }

        /// <summary>
        /// The pull indicator is cleared as soon as the reload call returns.
        /// </summary>
        protected virtual void SwipeRefreshRefresh(object sender, EventArgs e)
        {
            ViewModel.ReloadRoundHistory();
            SwipeRefresh.Refreshing = false;
        }

        /// <summary>
        /// Empty hook that a subclass may override; it runs last in OnCreateView, after the list is
        /// set up.
        /// </summary>
        protected virtual void SetupStaticView()
        {
        }

        public virtual void IsBusy(bool isBusy)
        {
            IsBusySpinnerDialogFragment.IsBusy(Activity, isBusy);
        }

        public void OnNotAuthenticated()
        {
            ShowLoginView();
        }
        
        public void OnRoundHistoryEmpty()
        {
            HideLoginView();
        }

        /// <summary>
        /// Hides the login overlay, then lets the adapter apply the given collection change to the
        /// list.
        /// </summary>
        public void OnRoundHistoryUpdated(IList<RoundHistoryItem> items, CyleRa.Compete.Library.CollectionChange collectionChange)
        {
            HideLoginView();
            Adapter.Reload(RecyclerView, collectionChange);
        }
        
        /// <summary>
        /// Notifies only the removed row, so the list can animate that single item out.
        /// </summary>
        public void OnPlayerRoundRemoved(int position)
        {
            Adapter.NotifyItemRemoved(position);
        }
    }

    public class RoundHistoryFragment : BaseRoundHistoryFragment
    {
        /// <summary>
        /// These are expression-bodied, so each access resolves the service from Locator again.
        /// </summary>
        protected override IAuthenticationService AuthService => Locator.Get<IAuthenticationService>();
        protected override IPlayerRoundsService RoundsService => Locator.Get<IPlayerRoundsService>();

        protected override void ShowLoginView()
        {
            LoginOverlayView.PresentLoginOverlay(this, FeatureItem.RoundHistory);
        }

        protected override void HideLoginView()
        {
            LoginOverlayView.DismissLoginOverlay(this);
        }

        public override void ShowRoundScorecard(PlayerRoundDetail playerRound, IScoresGamesProvider scoresGamesProvider)
        {
            ScoresGamesHistoryActivity.StartActivity(Activity, scoresGamesProvider, playerRound);
        }
    }
}
