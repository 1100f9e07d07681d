using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using FFImageLoading;
using FFImageLoading.Cache;
using CyleRa.Mobile.AppStyle.Droid;
using CyleRa.Mobile.ImageService;
using CyleRa.Mobile.Models.DataContracts;
using CyleRa.Mobile.Rewards.Service;
using CyleRa.Mobile.Rewards.ViewManagers;
using CyleRa.Mobile.Rewards.ViewModels;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Mobile.Services.Common.Droid.Util;
using Cylera.Mobile.Services.Common.Managers;

namespace CyleRa.Mobile.Rewards.Droid
{
    /// <summary>
    /// Base rewards dashboard fragment
    /// This is the fragment that shows the users points, available rewards and etc.
    /// </summary>
    public abstract class BaseRewardsDashboardFragment : Android.Support.V4.App.Fragment, IRewardsDashboardViewManager
    {
        /// <summary>
        ///     The view switcher.
        ///     Used to switch between the main view and the static information view.
        ///     Used to show login screen if not logged in.
        /// </summary>
        protected ViewSwitcher viewSwitcher;

        protected RewardsGaugeViewHolder rewardsGaugeViewHolder;

        protected RewardsAvailableViewHolder rewardsAvailableViewHolder;

        protected RewardsLineItemViewHolder rewardsLineItemViewHolder;

        protected RewardsProgramDetailsViewHolder rewardsProgramDetailsViewHolder;

        protected StaticInformationView staticInformationView;

        /// <summary>
        /// Gets the view model.
        /// </summary>
        /// <value>The view model.</value>
        public RewardsDashboardViewModel ViewModel { get; private set; }

        /// <summary>
        ///     The swipe refresh layout.
        ///     Used to refresh the view.
        /// </summary>
        protected SwipeRefreshLayout swipeRefresh;

        /// <summary>
        /// Builds the view model once per fragment instance, before any view exists, so the
        /// callbacks below can rely on ViewModel being set. The abstract service getters are read
        /// here, so subclasses must be able to return them before OnCreateView.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            var authenticationService = AuthenticationService;
            var rewardsService = RewardsService;
            this.ViewModel = new RewardsDashboardViewModel(this, authenticationService, rewardsService);
        }

        /// <summary>
        /// The false argument leaves attaching to the fragment manager, which adds the view to the
        /// container itself.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.fragment_rewards_dashboard, container, false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            //  Get view switcher and setup swipe refresh layout
            this.viewSwitcher = view.FindViewById<ViewSwitcher>(Resource.Id.rewardsViewSwitcher);
            this.swipeRefresh = view.FindViewById<SwipeRefreshLayout>(Resource.Id.rewardsSwipeRefreshLayout);
            // A pull-to-refresh reloads the whole dashboard. The spinner is stopped only through
            // IsBusy(false) from the view model.
            this.swipeRefresh.Refresh += (sender, e) => ViewModel.ReloadDashboard();
            SwipeRefreshUtil.SetSwipeRefreshColors(this.swipeRefresh);

            //  Setup views
            SetupDashboardViews(view);
            // The static view is set up after the dashboard holders, so both sides of the switcher
            // exist before the view model can call back.
            SetupStaticInformationView(view);

            // Initialize runs only on a fresh creation. After a configuration change or state
            // restore it is skipped, but the dashboard is still reloaded just below.
            if (savedInstanceState == null)
            {
                //  Initialize this view
                ViewModel.Initialize();
            }

            //  Reload rewards dashboard
            ViewModel.ReloadDashboard();
        }

        /// <summary>
        /// Wires every dashboard holder to its layout id and routes taps to the view model. All of
        /// these ids must exist in fragment_rewards_dashboard, or the holder constructors receive
        /// null.
        /// </summary>
        protected void SetupDashboardViews(View rootView)
        {
            //  Find view holders
            this.rewardsGaugeViewHolder = new RewardsGaugeViewHolder(rootView.FindViewById(Resource.Id.rewardsGaugeViewHolder));
            this.rewardsGaugeViewHolder.LogoImageView.SetImageResource(Resource.Drawable.rewards_logo);

            this.rewardsAvailableViewHolder = new RewardsAvailableViewHolder(rootView.FindViewById(Resource.Id.rewardsAvailableViewHolder));
            // The tap is forwarded even when there are no rewards. OnRewardsProfileReceived
            // switches the item's Clickable off when HasAvailableRewards is false.
            this.rewardsAvailableViewHolder.OnClick = _ => ViewModel.GoToAvailableRewards();

            this.rewardsLineItemViewHolder = new RewardsLineItemViewHolder(rootView.FindViewById(Resource.Id.rewardsLineItemViewHolder));
            this.rewardsLineItemViewHolder.LineItemLabel.Text = RewardsModuleResource.TermsAndConditions.ToUpper();
            this.rewardsLineItemViewHolder.OnClick = _ => ViewModel.GoToTermsAndConditions();

            this.rewardsProgramDetailsViewHolder = new RewardsProgramDetailsViewHolder(rootView.FindViewById(Resource.Id.RewardsProgramDetailsViewHolder));
        }

        /// <summary>
        /// Sets up the static information view.
        /// </summary>
        protected virtual void SetupStaticInformationView(View rootView)
        {
            // BottomSpace converts 200 dp to pixels. At a density of 2.0 that is 400 px.
            var staticInformationViewContainer = rootView.FindViewById(Resource.Id.staticInformationViewContainer);
            this.staticInformationView = new StaticInformationView(staticInformationViewContainer)
            {
                BottomSpace = (int)(200 * this.Resources.DisplayMetrics.Density),
                ImageResId = Resource.Drawable.rewards_icon,
                Title = RewardsModuleResource.LogInToSeeRewards,
                Message = RewardsModuleResource.YouMustBeLoggedInToView,
                Action = RewardsModuleResource.LogIn
            };

            //  Add event handler to static view event
            this.staticInformationView.OnActionEvent += (sender, e) => this.ShowLoginView();
        }

        /// <summary>
        /// Sets the static information view hidden property.
        /// </summary>
        /// <param name="hidden">If set to <c>true</c> hidden.</param>
        /// <param name="animate">If set to <c>true</c> animate.</param>
        protected virtual void SetStaticInformationViewHidden(bool hidden, bool animate = true)
        {
            // Child 0 is the dashboard and child 1 is the login prompt, so the order inside
            // rewardsViewSwitcher in the layout must match. The animate flag is not used here.
            this.viewSwitcher.DisplayedChild = hidden ? 0 : 1;
        }

        /// <summary>
        /// Sets the rewards gauge progress.
        /// </summary>
        /// <param name="progress">Progress.</param>
        /// <param name="animated">If set to <c>true</c> animated.</param>
        protected virtual void SetRewardsGaugeProgress(float progress, bool animated = true)
        {
            // The progress is taken as a fraction from 0 to 1 and scaled to a percentage for the
            // chart. For example, 0.35 becomes 35. The chart always animates for 500 ms; the
            // animated flag is ignored.
            this.rewardsGaugeViewHolder.AmazingIndividualChart.SetValue(progress * 100);
            this.rewardsGaugeViewHolder.AmazingIndividualChart.StartAnimation(500);
        }

        /// <summary>
        /// Called when the rewards dashboard view model has been initialized.
        /// </summary>
        public virtual void OnInitialized()
        {
        }

        /// <summary>
        /// Called when there was an error while updating the rewards dashboard.
        /// </summary>
        public virtual void OnError(Exception ex)
        {
            // The view model may call back from a background thread, so every callback below hops
            // onto the UI thread before it touches views.
            var runAction = new Action(() =>
            {
                var errorDialog = ActionDialogFragment.NewInstance(RewardsModuleResource.Error, RewardsModuleResource.UnableToLoadRewards, 0, RewardsModuleResource.OK);
                // CommitAllowingStateLoss lets the error dialog be added even after the activity
                // has saved its state. In that case the dialog can be lost on restore instead of
                // throwing.
                FragmentManager.BeginTransaction().Add(errorDialog, "RewardsOnError").CommitAllowingStateLoss();
            });

            ActivityUtil.RunActionOnUiThread(this.Activity, runAction);
        }

        /// <summary>
        /// Called when the rewards dashboard view model finds out the individual is not authenticated.
        /// </summary>
        public virtual void OnNotAuthenticated()
        {
            var runAction = new Action(() =>
            {
                this.SetStaticInformationViewHidden(false);
            });

            ActivityUtil.RunActionOnUiThread(this.Activity, runAction);
        }

        /// <summary>
        /// Called when the rewards dashboard view model finds out the individual is authenticated.
        /// </summary>
        public virtual void OnIsAuthenticated()
        {
            var runAction = new Action(() =>
            {
                this.SetStaticInformationViewHidden(true);
            });

            ActivityUtil.RunActionOnUiThread(this.Activity, runAction);
        }

        /// <summary>
        /// Called when the rewards dashboard view model receives the rewards profile
        /// for this individual.
        /// This is the method in charge of showing teh rewards points, rewards points needed to the next level
        /// and rewards available information.
        /// </summary>
        /// <param name="rewardsProfile">Rewards profile.</param>
        public virtual void OnRewardsProfileReceived(RewardsProfile rewardsProfile)
        {
            var runAction = new Action(() =>
            {
                // The values are read from the view model's properties rather than from
                // rewardsProfile. The view model must therefore have updated them before this
                // callback is raised.
                this.rewardsGaugeViewHolder.PointsLabel.Text = $"{ViewModel.RewardsPoints}";
                this.SetRewardsGaugeProgress(ViewModel.RewardsProgress);
                // Tapping the available-rewards row is enabled only when rewards exist.
                this.rewardsAvailableViewHolder.ItemView.Clickable = ViewModel.HasAvailableRewards;
                this.rewardsAvailableViewHolder.AvailableLabel.Text = $"{ViewModel.RewardsAvailableCount}";
                this.rewardsAvailableViewHolder.StaticLabel.Text = ViewModel.RewardsAvailableText.ToUpper();
            });

            ActivityUtil.RunActionOnUiThread(this.Activity, runAction);
        }

        /// <summary>
        /// Called when the rewards dashboard view model has received a successfully response
        /// from the rewards program info graphic URL.
        /// </summary>
        public virtual void OnRewardsProgramInfographicReceived(string imageUrl, TimeSpan cacheExpiration)
        {
            var runAction = new Action(() =>
            {
                // cacheExpiration is passed through to the image loader, which controls how long
                // the infographic is reused before it is fetched again.
                CyleRa.Droid.Util.ImageLoader.LoadImage(rewardsProgramDetailsViewHolder.InfographicImageView, imageUrl, cacheExpiration);
            });
            ActivityUtil.RunActionOnUiThread(this.Activity, runAction);
        }

        public virtual void IsBusy(bool busy)
        {
            // Post defers the change until the layout is attached. Setting Refreshing directly
            // during view creation may not show the spinner.
            this.swipeRefresh.Post(() => this.swipeRefresh.Refreshing = busy);
        }

        /// <summary>
        /// Gets the authentication service.
        /// </summary>
        /// <value>The authentication service.</value>
        public abstract IAuthenticationService AuthenticationService { get; }

        /// <summary>
        /// Gets the rewards service.
        /// </summary>
        /// <value>The rewards service.</value>
        public abstract IRewardsService RewardsService { get; }

        /// <summary>
        /// Gets the image service.
        /// </summary>
        /// <value>The image service.</value>
        public abstract IBitmapImageService ImageService { get; }

        /// <summary>
        /// Navigation is left to subclasses, so the base class stays independent of the host
        /// activity.
        /// </summary>
        public abstract void ShowLoginView();
        public abstract void ShowAvailableRewards(IList<RewardsItem> availableRewards);
        public abstract void ShowTermsAndConditions(string termsAndConditionsUrl);
    }
}
