/*
 * Drives the app's bottom navigation. It loads the active bottom-navigation features into tabs,
 * keeps the notification badge in step with sign-in state, routes feature activations to the view,
 * and serves as presenter for VIP pop-ups and ad overlays. Initialize wires the app-entry
 * handlers, initializes the deep-link, filter-tag and alert services, then subscribes to
 * authentication, feature and notification events. RefreshContent reloads the tabs on a background
 * task, detaching every subscription while it runs and reattaching them in finally. View work goes
 * through the view manager's UI-thread executor, and Dispose detaches the handlers again.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.Business.Services.Features;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Social.Services;
using CyleRa.Business.Service;
using CyleRa.Business.FederatedSearch;
using CyleRa.Model;
using CyleRa.Business.Features;
using CyleRa.Business.Services.AppConfig;
using CyleRa.Business.Services.Membership;
using CyleRa.Checkout.VIP;
using CyleRa.Business.Services;
using CyleRa.Business.Services.AppEntryFlow.Service;
using CyleRa.Business.Services.DeepLinks.ViewModel;
using CyleRa.Business.Common;
using CyleRa.Business.Services.Reviews;
using IMembershipPopUpPresenter = CyleRa.Business.Services.Membership.IMembershipPopUpPresenter;
using IMembershipPopUpService = CyleRa.Business.Services.Membership.IMembershipPopUpService;

namespace CyleRa.Business.Navigation
{
    /// <summary>
    /// While its events are subscribed, this instance is the VIP pop-up service's Presenter, so the
    /// service calls PresentVipPopUp and OnVipPopUpError here.
    /// </summary>
    public class BottomNavigationViewModel : IDisposable, IMembershipPopUpPresenter
    {
        protected readonly IBottomNavigationViewManager viewManager;
        protected readonly IBottomNavigationServiceProvider serviceProvider;

        protected IFeatureService FeatureService => serviceProvider.FeatureService;

        protected IAuthenticationService AuthenticationService => serviceProvider.AuthenticationService;

        protected INotificationService NotifService => serviceProvider.NotifService;

        protected IAnalyticsService AnalyticsService => serviceProvider.AnalyticsService;

        protected ICurrentFilterTagService CurrentFilterTagService => serviceProvider.CurrentFilterTagService;

        protected IMembershipPopUpService VipPopUpPresenterService => serviceProvider.VipPopUpPresenterService;

        protected IAdOverlayPresenterService AdOverlayPresenterService => serviceProvider.AdOverlayPresenterService;

        protected IAppEntryPresenterService AppEntryPresenterService => serviceProvider.AppEntryPresenterService;

        protected IAlertService AlertService => serviceProvider.AlertService;

        protected IPlatformService PlatformService => serviceProvider.PlatformService;

        public IReviewGeneralService ReviewGeneralService => serviceProvider.ReviewGeneralService;

        /// <summary>
        /// Feature recorded by a tab-activation event; it waits until ActivatePendingTab either
        /// activates it or discards it.
        /// </summary>
        protected GnFeatureItemBase pendingFeatureActivation;
        /// <summary>
        /// True only until the first RefreshNotificationCountIfNeeded call, which passes it to the
        /// notification service and then clears it.
        /// </summary>
        protected bool firstTime = true;
        protected DeepLinkViewModel deepLinkViewModel;

        public BottomNavigationViewModel(IBottomNavigationViewManager viewManager,
            IBottomNavigationServiceProvider serviceProvider)
        {
            this.viewManager = viewManager ?? throw new ArgumentNullException(nameof(viewManager));
            this.serviceProvider = serviceProvider ?? throw new ArgumentNullException(nameof(serviceProvider));
            // Created once per instance. Initialize initializes it, ExecutePendingDeepLinkAction
            // forwards to it, and Dispose disposes it.
            deepLinkViewModel =
                new DeepLinkViewModel(viewManager.DeepLinkViewManager, serviceProvider.DeepLinkServiceProvider);
        }


        public virtual void Initialize()
        {
            // Both handlers are assigned before PresentAppEntryIfNeeded is queued on the UI
            // thread, so the service can report either outcome back to this class.
            if (CyleraUiConstant.EnableAppEntry)
            {
                AppEntryPresenterService.AppEntryPresentHandler = ShowAppEntry;
                AppEntryPresenterService.AppEntryNotPresentHandler = AppEntryNotShowed;
                viewManager.ExecuteActionOnUiThread(AppEntryPresenterService.PresentAppEntryIfNeeded);
            }
            deepLinkViewModel.Initialize();
            CurrentFilterTagService.Initialize();
            AlertService.Initialize();
            // RefreshContentAsync removes each handler before adding it back, so a refresh after
            // Initialize still leaves every handler attached once.
            SubscribeEvents();
        }

        /// <summary>
        /// The returned task is not awaited, so callers such as the login and logout handlers
        /// return before the tabs change.
        /// </summary>
        public virtual void RefreshContent()
            => Task.Run(RefreshContentAsync);

        protected virtual async Task RefreshContentAsync()
        {
            // While the feature list reloads, auth, feature and notification events go unhandled
            // and the pop-up Presenter is null. The finally block restores them even when loading
            // throws.
            UnsubscribeEvents();
            try
            {
                IEnumerable<GnFeatureItemBase> list = await CyleraFeaturesConstant
                    .GetActiveFeatures(CyleraFeaturesConstant.BottomNavigationFeatures);

                RefreshTabs(list);
                RefreshNotificationCountIfNeeded();
            }
            catch (Exception ex)
            {
                ExceptionService.LogException(ex, nameof(BottomNavigationViewModel), nameof(RefreshContentAsync));
            }
            finally
            {
                SubscribeEvents();
            }
            // This runs after finally and outside the try, so an exception while loading
            // reservations for review is not sent to ExceptionService.
            if (AppConfigService.Configs?.Reviews?.EnableReviewReminder == true)
            {
                ReviewGeneralService?.LoadReservationForReview();
            }           
        }
        
        protected virtual void RefreshTabs(IEnumerable<GnFeatureItemBase> list)
            => RunActionOnUiThread(() => viewManager.RefreshBottomNavigationItems(list));

        protected virtual void OnFeatureBottomNavigationActivated(object sender, FeatureActivationEventArg e)
            => RunActionOnUiThread(() => viewManager.ActivateTab(e));

        /// <summary>
        /// Tab activations are only recorded here; ActivatePendingTab later decides whether to run
        /// them.
        /// </summary>
        protected virtual void OnFeatureTabActivated(object sender, FeatureActivationEventArg e)
            => pendingFeatureActivation = e.FeatureItem;

        protected virtual void OnFeatureMenuActivated(object sender, FeatureActivationEventArg e)
            => RunActionOnUiThread(() => viewManager.ShowFeature(e.FeatureItem));

        protected virtual void OnLogOutSuccess(object sender, LogOutSuccessEventArgs e)
        {
            RefreshContent();
        }

     

        protected virtual void OnAuthNeeded(object sender, EventArgs e)
        {
            // A second auth-needed event while the login view is already up does not open another
            // one.
            if (PlatformService.IsLoginViewShowing == false)
            {
                viewManager?.ShowLoginView();
            }
        }

        protected virtual void OnAuthenticationSuccess(object sender, AuthenticationSuccessEventArgs e)
        {
            RefreshContent();
        }
   

        /// <summary>
        /// The event handler only queues the async check, so the code raising the notification
        /// event is not held up by IsAuthenticated.
        /// </summary>
        protected virtual void OnNotificationCountRefreshed(object sender, int count)
            => Task.Run(() => OnNotificationCountRefreshedAsync(count));

        protected virtual async Task OnNotificationCountRefreshedAsync(int count)
        {
            // Signed-out users always see zero: a refreshed count of 5 with no authenticated user
            // reaches the view as 0.
            var isAuthenticated = await AuthenticationService.IsAuthenticated();
            if (!isAuthenticated)
            {
                count = 0;
            }

            RunActionOnUiThread(() => viewManager.OnNotificationCountRefreshed(count));
        }

        protected virtual void RunActionOnUiThread(Action action) => viewManager.ExecuteActionOnUiThread(action);

        protected virtual void ShowAppEntry()
        {
            if (!CyleraFeaturesConstant.HideWelcomePage)
            {
                viewManager.ShowAppEntry();
            }
        }

        protected virtual void AppEntryNotShowed()
        {
            viewManager.AppEntryNotShowed();
        }

        protected virtual void SubscribeEvents()
        {
            AuthenticationService.AuthenticationSuccess += OnAuthenticationSuccess;
            AuthenticationService.LogOutSuccess += OnLogOutSuccess;
            AuthenticationService.NeedAuthentication += OnAuthNeeded;
            FeatureService.FeatureBottomNavigationActivated += OnFeatureBottomNavigationActivated;
            FeatureService.FeatureTabActivated += OnFeatureTabActivated;
            FeatureService.FeatureMenuActivated += OnFeatureMenuActivated;
            FeatureService.FeatureActivated += OnFeatureActivated;
            NotifService.NotificationCountRefreshed += OnNotificationCountRefreshed;

            // Handlers set here are the ones UnsubscribeEvents clears; the app-entry present and
            // not-present handlers come from Initialize instead.
            VipPopUpPresenterService.Presenter = this;
            AdOverlayPresenterService.AdOverlayPresentHandler = viewManager.ShowAdOverlay;
            AdOverlayPresenterService.AdOverlayErrorHandler =
                ex => ExceptionService.LogException(ex, nameof(AdOverlayPresenterService), nameof(IAdOverlayPresenterService.AdOverlayErrorHandler));
            AppEntryPresenterService.AppEntryErrorHandler =
                ex => ExceptionService.LogException(ex, nameof(AppEntryPresenterService), nameof(IAppEntryPresenterService.AppEntryErrorHandler));
        }

        protected virtual void OnFeatureActivated(object sender, FeatureActivationEventArg e)
        {
            // Only features with no zone are shown directly as menu features; this handler ignores
            // zoned features.
            if (e.FeatureItem.Zone == GnFeatureZone.None)
            {
                OnFeatureMenuActivated(sender, e);
            }
        }

        public virtual void TrackAnalyticsOnTap(string title)
        {
            if (title?.Length > 0)
            {
            }
        }

        protected virtual void UnsubscribeEvents()
        {
            AuthenticationService.AuthenticationSuccess -= OnAuthenticationSuccess;
            AuthenticationService.LogOutSuccess -= OnLogOutSuccess;
            AuthenticationService.NeedAuthentication -= OnAuthNeeded;
            FeatureService.FeatureBottomNavigationActivated -= OnFeatureBottomNavigationActivated;
            FeatureService.FeatureTabActivated -= OnFeatureTabActivated;
            FeatureService.FeatureMenuActivated -= OnFeatureMenuActivated;
            FeatureService.FeatureActivated -= OnFeatureActivated;
            NotifService.NotificationCountRefreshed -= OnNotificationCountRefreshed;

            // Nulling these leaves the services with no presenter or handlers to call until
            // SubscribeEvents runs again.
            VipPopUpPresenterService.Presenter = null;
            AdOverlayPresenterService.AdOverlayPresentHandler = null;
            AdOverlayPresenterService.AdOverlayErrorHandler = null;
            AppEntryPresenterService.AppEntryErrorHandler = null;
        }

        public virtual void Dispose()
        {
            // Dispose also clears AppEntryPresentHandler, which UnsubscribeEvents leaves in place
            // because Initialize, not SubscribeEvents, assigned it.
            deepLinkViewModel.Dispose();
            AppEntryPresenterService.AppEntryPresentHandler = null;
            UnsubscribeEvents();
        }

        public virtual void RefreshNotificationCountIfNeeded()
        {
            // firstTime is true on the first call only and false on every later call.
            NotifService.RefreshCountIfNeeded(10, firstTime);
            firstTime = false;
        }

        public virtual void ActivatePendingTab(bool reset)
        {
            // The pending item is cleared in both branches, so it runs at most once; reset true
            // drops it without activating it.
            if (pendingFeatureActivation != null)
            {
                if (!reset)
                {
                    FeatureService.ActivateFeature(pendingFeatureActivation);
                }

                pendingFeatureActivation = null;
            }
        }

        public virtual void ExecutePendingDeepLinkAction()
            => deepLinkViewModel.ExecutePendingAction();

        public static void OpenSmartPlayIfIsNeeded(long? facilityId)
        {
            // This is a lifted comparison: null, 0 or a negative id gives false, while 42
            // activates the feature through the locator's feature service.
            bool isNeeded = facilityId > 0;
            if (isNeeded)
            {
                Locator
                    .Get<IFeatureService>()
                    .ActivateFeature(CyleraFeaturesConstant.SmartPlayFeatureType);
            }
        }

        /// <summary>
        /// The VIP pop-up service calls this through the presenter role, and the product type picks
        /// which pop-up the view shows.
        /// </summary>
        public void PresentVipPopUp(VipProductType productType) => viewManager.ShowVipPopUp(productType);
        public void OnVipPopUpError(Exception ex)
        {
            ExceptionService.LogException(ex, nameof(BottomNavigationViewModel), nameof(OnVipPopUpError));
        }
    }
}
