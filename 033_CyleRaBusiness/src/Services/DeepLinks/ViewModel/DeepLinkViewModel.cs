/*
 * Carries each opened deep link from the service's events to a screen. Initialize subscribes to
 * OpenDeepLink and DeepLinkError. Each opened link is handed to a background task that asks, in
 * parallel, whether the link needs a signed-in user and whether one is signed in. If sign-in is
 * needed and missing, the open is stored as the single pending action and the login view is shown;
 * ExecutePendingAction later replays it after checking sign-in again. Otherwise OpenDeepLink runs
 * on the UI thread and maps the link's Kind to a view manager call or a feature activation.
 */
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Mobile.TeetimesResult.Providers;
using CyleRa.Business.Services.DeepLinks.Util;
using CyleRa.Business.Features;
using CyleRa.Business.Services.Features;
using CyleRa.Business.Services.TeetimesResult;
using CyleRa.Checkout.Service;
using CyleRa.Mobile.Util.UriQuery.Model;
using CyleRa.Business.DeepLinks.Models.Queries;
using CyleRa.Model;
using System;
using System.Threading.Tasks;

namespace CyleRa.Business.Services.DeepLinks.ViewModel
{
    /// <summary>
    /// Dispose only detaches the two event handlers; it does not dispose the view manager or the
    /// services.
    /// </summary>
    public class DeepLinkViewModel : IDisposable
    {
        #region Constants/Fields

        protected readonly IDeepLinkViewManager viewManager;

        protected readonly IDeepLinkServiceProvider serviceProvider;

        /// <summary>
        /// A single slot shared by OpenDeepLinkAsync and ExecutePendingActionAsync. A second link
        /// that needs sign-in before login overwrites the first, and only the latest one is
        /// replayed.
        /// </summary>
        protected Action pendingAction;

        #endregion

        #region Properties

        /// <summary>
        /// These read through the provider on every access instead of caching, so each call uses
        /// whatever instance the provider currently returns.
        /// </summary>
        protected IDeepLinkService DeepLinkService => serviceProvider.DeepLinkService;

        protected IFeatureService FeatureService => serviceProvider.FeatureService;

        protected IAuthenticationService AuthenticationService => serviceProvider.AuthenticationService;

        protected ITeetimesFiltersProvider FiltersProvider => serviceProvider.FiltersProvider;

        #endregion

        #region Constructor

        public DeepLinkViewModel(IDeepLinkViewManager viewManager, IDeepLinkServiceProvider serviceProvider)
        {
            this.viewManager = viewManager ?? throw new ArgumentNullException(nameof(viewManager));
            this.serviceProvider = serviceProvider ?? throw new ArgumentNullException(nameof(serviceProvider));
        }

        #endregion

        #region Public/Internal methods

        public virtual void Initialize()
        {
            // Removing a handler that was never added does nothing for C# events, so calling
            // Initialize more than once still leaves exactly one subscription per event on the
            // same service instance.
            UnsubscribeEvents(); // remove all events
            SubscribeEvents();
        }

        protected virtual void SubscribeEvents()
        {
            DeepLinkService.OpenDeepLink += OnOpenDeepLink;
            DeepLinkService.DeepLinkError += OnDeepLinkError;
        }

        protected virtual void UnsubscribeEvents()
        {
            DeepLinkService.OpenDeepLink -= OnOpenDeepLink;
            DeepLinkService.DeepLinkError -= OnDeepLinkError;
        }

        public virtual void Dispose()
        {
            UnsubscribeEvents();
        }

        protected virtual void RunActionOnUiThread(Action action)
        {
            viewManager.ExecuteActionOnUiThread(action);
        }

        /// <summary>
        /// OpenDeepLink also calls this directly, with a null sender, for CyleRaUnmatchedUrl links.
        /// </summary>
        protected virtual void OnDeepLinkError(object sender, Exception ex)
        {
            // Invalid links, parsing errors and handler exceptions are ignored here; only
            // cancelled or rerouted opens get past this check.
            if (!(ex is DeepLinkOpenCancelledException deepLinkCancelledException))
                return;

            // A null cancelled link gives a null Kind, which matches no case.
            switch (deepLinkCancelledException.CancelledDeepLink?.Kind)
            {
                case DeepLink.Type.CyleRaUnmatchedUrl:
                    {
                        // Check if there was a 'sourceUri' was add to query
                        string deepLinkUriString = deepLinkCancelledException.CancelledDeepLink.Query?.SourceUri;
                        if (!string.IsNullOrWhiteSpace(deepLinkUriString))
                        {
                            // An unmatched link is not dropped: its raw source address is handed
                            // to SafeOpenUrl on the UI thread.
                            RunActionOnUiThread(() => viewManager.SafeOpenUrl(deepLinkUriString));
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// The service raises this event synchronously inside its try block. Running the work on a
        /// background task lets the service call return at once, and exceptions from here no longer
        /// reach the service's DeepLinkError.
        /// </summary>
        protected virtual void OnOpenDeepLink(object sender, DeepLink deepLink) => Task.Run(() => OpenDeepLinkAsync(deepLink));

        protected virtual async Task OpenDeepLinkAsync(DeepLink deepLink)
        {
            // Task.WhenAll returns results in argument order, so index 0 is the auth requirement
            // and index 1 is the sign-in state.
            bool[] result = await Task.WhenAll(DeepLinkAuthCheck.DeepLinkOpenRequiresAuthentication(deepLink),
                                               AuthenticationService.IsAuthenticated());

            bool requiresAuthBeforeOpen = result[0],
                isAuthenticated = result[1];

            // The action does its own dispatch to the UI thread, so it can be invoked from any
            // thread, here or from ExecutePendingActionAsync.
            var action = new Action(() => RunActionOnUiThread(() => OpenDeepLink(deepLink)));
            if (requiresAuthBeforeOpen && !isAuthenticated)
            {
                pendingAction = action;
                RunActionOnUiThread(() => viewManager.ShowLogInViewBeforeAction(pendingAction));
            }
            else
            {
                // Either no login is needed or the user is already signed in, so the link opens
                // now.
                action();
            }
        }

        /// <summary>
        /// Returns immediately and does the replay on a background task.
        /// </summary>
        public virtual void ExecutePendingAction()
        {
            Console.WriteLine("Execute Pending action - DeepLinkViewModel");
            Task.Run(ExecutePendingActionAsync);
        }

        protected virtual async Task ExecutePendingActionAsync()
        {
            // If the user is still not signed in, the stored action is discarded without running,
            // because the slot is cleared below.
            var isAuthenticated = await AuthenticationService.IsAuthenticated();
            if (isAuthenticated)
            {
                // Waits six seconds before opening. pendingAction is read after the wait, so a
                // link stored during that time is the one that runs.
                await Task.Delay(6000);
                Console.WriteLine(
                    $"Executing Pending action Async - DeepLinkViewModel\n{nameof(pendingAction)} == null {pendingAction == null}");
                pendingAction?.Invoke();
            }
            else
            {
                Console.WriteLine("ExecutePendingActionAsync - Wasn't authenticated");
            }
            // Cleared in both branches, so a pending action runs at most once.
            pendingAction = null;
        }

        /// <summary>
        /// Reached through RunActionOnUiThread, so view manager calls here run on the UI thread;
        /// kinds without a case do nothing.
        /// </summary>
        protected virtual void OpenDeepLink(DeepLink deepLink)
        {
            if (deepLink == null)
                return;

            switch (deepLink.Kind)
            {
                case DeepLink.Type.CyleRaUnmatchedUrl:
                    // Sends the unmatched link through the same handler as a cancelled open, so
                    // its source URL still gets opened externally.
                    OnDeepLinkError(null, new DeepLinkOpenCancelledException(deepLink));
                    break;
                case DeepLink.Type.SearchTeeTimes:
                    // Only this activation is moved off the UI thread; the other feature
                    // activations below run on the calling thread.
                    Task.Run(() =>
                    {
                        FeatureService.ActivateFeature(GnFeatureType.Search);
                    });
                    break;
                case DeepLink.Type.Facility:
                    {
                        // When a tee-times URL is configured, every Facility link only activates
                        // the tee-times feature, and its query is not read.
                        if (!string.IsNullOrWhiteSpace(CyleraConfigConstant.TeeTimesURL))
                        {
                            FeatureService.ActivateFeature(GnFeatureType.TeeTimes);
                        }
                        else
                        {
                            // The query types are tested in order and the first match wins; a
                            // query that matches none of them does nothing.
                            if (deepLink.Query is ShowFacilityDetailsQuery showFacilityDetailsQuery)
                            {
                                viewManager.ShowCourseDetailsView(showFacilityDetailsQuery.FacilityId);
                            }
                            else if (deepLink.Query is ShowReviewFacilityQuery showReviewFacilityQuery)
                            {
                                viewManager.ShowReviewSubmissionView(showReviewFacilityQuery.FacilityId);
                            }
                            else if (deepLink.Query is FacilityQuery facilityQuery)
                            {
                                // Past dates are raised to now: a query dated last week searches
                                // from the current moment, and a future date is kept as given.
                                DateTime searchDate = facilityQuery.Date >= DateTime.Now ? facilityQuery.Date : DateTime.Now;
                                FiltersProvider.SetActiveSearch(searchDate);
                                // The facility selection is narrowed only when the query is a
                                // SpecificFacilityTeetimesQuery and the filters provider is the
                                // course-app provider; otherwise only the date is set.
                                if (deepLink.Query is SpecificFacilityTeetimesQuery specificFacilityTeetimesQuery && FiltersProvider is TeetimesFiltersProviderCourseApp courseFilter)
                                {
                                    courseFilter.FacilitiesSelected = new int[] { facilityQuery.FacilityId };
                                }
                                viewManager.ShowTeeTimesFacilityDetailsView(facilityQuery.FacilityId, facilityQuery.FacilityName);
                            }
                            else if (deepLink.Query is Business.DeepLinks.Models.Queries.StartScoringQuery startScoringQuery)
                            {
                                viewManager.ShowStartScoringView(startScoringQuery.FacilityId);
                            }
                        }
                        break;
                    }
                case DeepLink.Type.CheckoutFlowTeeTimeDetails:
                    if (deepLink.Query is CheckoutFlowQuery checkoutFlowQuery)
                    {
                        viewManager.ShowTeeTimeDetailsView(checkoutFlowQuery.FacilityId, checkoutFlowQuery.TeeTimeRateId, 1);
                    }
                    break;
                case DeepLink.Type.VipProductLanding:
                    if (deepLink.Query is VipLandingQuery vipLandingPage)
                    {
                        viewManager.ShowVipLandingView(vipLandingPage);
                    }
                    break;
                case DeepLink.Type.VipProductCheckout:
                    if (deepLink.Query is VipProductQuery vipQuery)
                    {
                        viewManager.ShowVipCheckoutView(vipQuery);
                    }
                    break;
                case DeepLink.Type.AccountLogin:
                    viewManager.ShowLoginView();
                    break;
                case DeepLink.Type.AccountCreate:
                    viewManager.ShowAccountCreationView();
                    break;
                case DeepLink.Type.AccountProfile:
                    viewManager.ShowPersonalProfileView();
                    break;
                case DeepLink.Type.AccountPayments:
                    FeatureService.ActivateFeature(GnFeatureType.ManagePayments);
                    break;
                case DeepLink.Type.AccountReservationHistory:
                    FeatureService.ActivateFeature(GnFeatureType.Reservations);
                    break;
                case DeepLink.Type.AccountReservation:
                    if (deepLink.Query is ReservationQuery reservationQuery)
                    {
                        viewManager.ShowReservationDetailView(reservationQuery.ReservationId, reservationQuery.IsSanitizedReservation);
                    }
                    break;
                case DeepLink.Type.AccountMemberships:
                    viewManager.ShowVipSettingsView();
                    break;
                case DeepLink.Type.AccountRewardsDashboard:
                    FeatureService.ActivateFeature(GnFeatureType.Rewards);
                    break;
                case DeepLink.Type.AccountFavorites:
                    FeatureService.ActivateFeature(CyleraFeaturesConstant.FavoritesFeatureType);
                    break;
                case DeepLink.Type.AccountRewardEarned:
                // A reward-earned link shares the home target, and its RewardEarnedQuery is not
                // read.
                case DeepLink.Type.Home:
                    FeatureService.ActivateFeature(CyleraFeaturesConstant.HomeFeatureType);
                    break;
                case DeepLink.Type.SocialMyProfile:
                    viewManager.ShowPublicProfileView();
                    break;
                case DeepLink.Type.SocialMyFriends:
                    FeatureService.ActivateFeature(GnFeatureType.Friends);
                    break;
                case DeepLink.Type.SocialUserProfile:
                    if (deepLink.Query is UserProfileQuery userProfileQuery)
                    {
                        viewManager.ShowPublicProfileView(userProfileQuery.ProfileId);
                    }
                    break;
                case DeepLink.Type.SocialUserFriends:
                    if (deepLink.Query is FriendListQuery friendListQuery)
                    {
                        viewManager.ShowProfileFriendListView(friendListQuery.ProfileId);
                    }
                    break;
                case DeepLink.Type.SocialReservationInvite:
                    FeatureService.ActivateFeature(GnFeatureType.Invites);
                    break;
                case DeepLink.Type.InboxPromotions:
                    // Inbox tab indexes are zero-based: promotions is 0 and notifications is 1.
                    viewManager.ShowInboxWithActiveTab(0);
                    break;
                case DeepLink.Type.InboxNotifications:
                    viewManager.ShowInboxWithActiveTab(1);
                    break;
                case DeepLink.Type.HomeTab1:
                    // HomeTab1 to HomeTab3 map to the zero-based indexes 0 to 2; the HomeTab case
                    // below takes its index from the query instead.
                    viewManager.ShowHomeWithActiveTab(0);
                    break;
                case DeepLink.Type.HomeTab2:
                    viewManager.ShowHomeWithActiveTab(1);
                    break;
                case DeepLink.Type.HomeTab3:
                    viewManager.ShowHomeWithActiveTab(2);
                    break;
                case DeepLink.Type.HomeTab:
                    if (deepLink.Query is SpecificHomeTabQuery specificHomeTabQuery)
                    {
                        viewManager.ShowHomeWithActiveTab(specificHomeTabQuery.HomeTabIndex);
                    }
                    break;
                case DeepLink.Type.AboutUs:
                    FeatureService.ActivateFeature(GnFeatureType.About);
                    break;
                case DeepLink.Type.VIPLanding:
                    FeatureService.ActivateFeature(GnFeatureType.GnVip);
                    break;
                case DeepLink.Type.CourseGPS:
                    FeatureService.ActivateFeature(GnFeatureType.Gps);
                    break;
                case DeepLink.Type.GolferScorecard:
                    break;
                case DeepLink.Type.FeedbackScreen:
                    break;
                case DeepLink.Type.PromotionScreen:
                    if (deepLink.Query is PromoQuery promoQuery)
                    {
                        viewManager.ShowPromotionView(promoQuery);
                    }
                    break;
                case DeepLink.Type.SmartPlay:
                    FeatureService.ActivateFeature(CyleraFeaturesConstant.SmartPlayFeatureType);
                    break;
                case DeepLink.Type.SmartPlayMenu:
                    var smartPlayFacilityQuery = deepLink.Query as SmartPlayFacilityQuery;
                    // Without a SmartPlayFacilityQuery, the menu opens with facility id 0.
                    viewManager.ShowSmartPlayMenuView(smartPlayFacilityQuery?.FacilityId ?? 0);
                    break;
                case DeepLink.Type.SmartPlayOrderHistory:
                    FeatureService.ActivateFeature(GnFeatureType.SmartPlayOrders);
                    break;
                case DeepLink.Type.SmartPlayPayCheckIn:
                    if (deepLink.Query is SmartPlayPayCheckInQuery smartPlayPayCheckInQuery)
                    {
                        viewManager.ShowPayCheckInReservation(smartPlayPayCheckInQuery);
                    }
                    break;
                case DeepLink.Type.Valnolor:
                    // The view manager calls back with a URL, and the callback re-opens it through
                    // the service unless it still contains the tracking host.
                    viewManager.ProcessValnolorDeepLink(deepLink.Query.SourceUri, ProcessValnolorDeepLinkCallBack);
                    break;
                case DeepLink.Type.LanreDorReferrals:
                    FeatureService.ActivateFeature(GnFeatureType.GpReferrals);
                    break;
                case DeepLink.Type.JoinLanreDorWithReferral:
                    if (deepLink.Query is JoinLanreDorReferralQuery joinLanreDorReferralQuery)
                    {
                        // These are shared static fields. They are set whenever the query type
                        // matches, even when there is no landing query, and they stay set after
                        // this method returns.
                        TeeTimeCheckoutFlowResource.JoinLanreDorReferredByName = joinLanreDorReferralQuery?.ReferredByName;
                        TeeTimeCheckoutFlowResource.JoinLanreDorReferralCode = joinLanreDorReferralQuery?.ReferralCode;
                        if (joinLanreDorReferralQuery?.ReferralVipLandingPageQuery != null)
                        {
                            viewManager.ShowVipLandingView(joinLanreDorReferralQuery?.ReferralVipLandingPageQuery);
                        }
                    }
                    break;

                case DeepLink.Type.FacilitySearch:
                    {
                        viewManager.ShowFacilitySearch();

                        break;
                    }
                case DeepLink.Type.FreeGolf:
                    {
                        // Check if there was a 'sourceUri' was add to query
                        string deepLinkUriString = deepLink.Query?.SourceUri;
                        if (!string.IsNullOrWhiteSpace(deepLinkUriString))
                        {
                            string correctUri = deepLinkUriString + "?hideHeaderFooter=true&hideAppDownloadLinks=true";
                            RunActionOnUiThread(() => viewManager.SafeOpenUrl(correctUri));
                        }
                        break;
                    }
                case DeepLink.Type.OnlineStore:
                    {
                        var specificFacilityOnlineStoreQuery = deepLink.Query as SpecificFacilitiesOnlineStoreQuery;
                        // For the generic /onlinestore fallback the cast gives null, so no
                        // facility ids are passed and tab 0 opens.
                        viewManager.ShowOnlineStoreWithActiveTab(0, specificFacilityOnlineStoreQuery?.FacilityIds);
                        break;
                    }
            }
        }

        // Valnolor DeepLink Callback

        protected virtual void ProcessValnolorDeepLinkCallBack(string url)
        {
            // Links that still contain the tracking host are not re-opened, since they would route
            // back to the Valnolor kind and call this again. Others go through the async path and
            // wait for readiness and config.
            if (!url.Contains("app.deeplinks.example"))
                DeepLinkService.TryOpenDeepLink(url);
        }

        #endregion
    }
}
