/*
 * Builds the dependency container at start-up: LoadAll collects a fixed list of global loader
 * actions, appends any loaders the caller passes, and runs them in order, then reports either
 * success or the first exception through two settable callbacks. Each loader registers services,
 * caches and API clients with Locator, most of them as container-controlled singletons. Several
 * loaders call Locator.Get on services that earlier loaders registered, so the order of the global
 * list matters. One API builder, created in the API module, supplies the HTTP clients for that
 * module and for the course-play authentication, social and activity-feed registrations. Caches
 * persist through Akavache's secure or local-machine blob stores, and two small provider classes
 * at the end feed constant or environment values into the container.
 */
using CyleRa.Business.Authentication;
using CyleRa.Business.Authentication.Services;
using CyleRa.Business.AppConfig;
using CyleRa.Business.Services.AppConfig;
using CyleRa.Business.Services.Optin;
using CyleRa.Business.Services;
using CyleRa.Business.ViewModels.CourseFavorites;
using CyleRa.Business.ViewModels.MenuSettings;
using CyleRa.Business.OnlineStore.Cache;
using CyleRa.Business.OnlineStore.Services.GiftCertificate;
using CyleRa.Business.FeaturedProducts;
using CyleRa.Business.Services.Features;
using CyleRa.Business.PartnerBooking;
using CyleRa.CoursePlay.Service;
using CyleRa.Business.Common;
using CyleRa.Business.Common.Navigation;
using CyleRa.Business.Notifications;
using CyleRa.Business.Geofence;
using Cylera.Geofence.Common.Providers;
using Cylera.Geofence.Provider;
using CyleRa.Business.DeepLinks.Service;
using CyleRa.Business.QuickLinks;
using CyleRa.Business.UserAccount;
using CyleRa.Business.FederatedSearch;
using CyleRa.Business.FederatedSearch.Providers;
using CyleRa.Business.Inbox;
using CyleRa.Business.Inbox.Commands;
using CyleRa.Business.Inbox.ViewModels;
using CyleRa.Business.Inbox.ViewModels.Details;
using CyleRa.Business.Membership.Service;
using CyleRa.Business.Services.Membership;
using CyleRa.Business.OnlineStore.Services.Membership;
using CyleRa.Business.Store;
using CyleRa.Business.Store.Cache;
using CyleRa.Business.SmartPlay.Services;
using Cylera.Smart.Play.Model.Providers;
using Cylera.Smart.Play.Model.Services;
using CyleRa.Business.Services.Reviews;
using CyleRa.Business.Services.CoursePlay;
using CyleRa.Business.Services.SmartPlay;
using CyleRa.Business.CheckoutFlow;
using CyleRa.CoursePlay.Service.RoundSetup;
using CyleRa.CoursePlay.Service.RoundScoring;
using CyleRa.CoursePlay.Service.BackendRoundScorecard;
using CyleRa.Business.CoursePlay;
using CyleRa.Business.Helpers.SearchFriend;
using CyleRa.Business.TeetimesResult;
using CyleRa.Business.Services.TeetimesResult;
using CyleRa.Business.Services.Geofence;
using Cylera.Smart.Play.Model.Services.Vendor;
using Cylera.Smart.Play.Model.Services.Orders;
using Cylera.Smart.Play.Model.Services.Devices;
using Cylera.Smart.Play.Model.Services.Menus;
using Cylera.Smart.Play.Model.Services.Carts;
using Cylera.Smart.Play.Model.Services.LandingPage;
using Cylera.Smart.Play.Model.Services.CheckIn;
using Cylera.Smart.Play.Services.Vendor;
using Cylera.Smart.Play.Services.Orders;
using Cylera.Smart.Play.Services.Devices;
using Cylera.Smart.Play.Services.Carts;
using Cylera.Smart.Play.Services.CheckIn;
using CyleRa.Business.Services.ObsceneWordProvider;
using Cylera.Social.Services;
using CyleRa.Social.Services;
using Cylera.Social.Model;
using CyleRa.Business.Helpers;
using CyleRa.Social.ViewModels.ProfileScreen;
using CyleRa.Business.PhotoRepository;
using CyleRa.Business.Services.ProfileScreen;
using CyleRa.CoursePlay.Service.DataAnalysis;
using CyleRa.CoursePlay.Service.Refit.Converters;
using CyleRa.CoursePlay.Service.Refit;
using CyleRa.CoursePlay.Service.Account.Providers;
using CyleRa.CoursePlay.Service.Account.Service;
using CyleRa.CoursePlay.Service.Settings;
using CyleRa.Business.Services.AppEntryFlow.Service;
using CyleRa.Business.Services.CourseAppsApi;
using CyleRa.Business.Services.CyleRaGeoApi;
using CyleRa.Business.Services.CyleRaApi;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.VIP;
using CyleRa.Checkout.Service.Api;
using CyleRa.Checkout.Service.Common;
using CyleRa.Checkout.Service.Manager;
using CyleRa.Checkout.Service.Manager.Payment;
using CyleRa.Checkout.Service.Manager.TeeTimeCheckout;
using CyleRa.Checkout.Service.Refit;
using CyleRa.Checkout.Service.Xception;
using CyleRa.Model;
using Cylera.Mobile.Services.IoC;
using Cylera.Mobile.Services.Authentication.Providers;
using Cylera.Mobile.Services.Authentication.ViewModels;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Mobile.Services.AuthenticationServiceRefit;
using Cylera.Mobile.Services.Common.Providers;
using CyleRa.Mobile.Services.FederatedSearch;
using CyleRa.Mobile.Rewards.Provider;
using CyleRa.Mobile.Rewards.Service;
using CyleRa.Mobile.Service.TeeTimeRateTag;
using Cylera.Mobile.TeetimesResult.Models;
using Cylera.Mobile.TeetimesResult.IxraNexApiProvider.Refit;
using Cylera.Mobile.TeetimesResult.TeetimesApiProvider.Refit;
using Cylera.Mobile.TeetimesResult.FacilityApiProvider.Refit;
using Cylera.Mobile.TeetimesResult.Providers;
using CyleRa.Mobile.ImageService;
using CyleRa.Mobile.GeoData.Service;
using Unity;
using Unity.Lifetime;
using Newtonsoft.Json;
using Akavache;
using System;
using System.Collections.Generic;
using System.Linq;
using CyleRa.Business.Services.DeepLinks;
using CyleRa.CoursePlay.Service.SponsorCofigs;
using IMembershipPopUpService = CyleRa.Checkout.VIP.IMembershipPopUpService;

namespace CyleRa.Business
{
    public static class ModuleLoader
    {
        /// <summary>
        /// The app sets this before LoadAll, and the private getter means only this class can call
        /// it. It receives the exception that stopped loading. When it is left null, that exception
        /// is dropped and LoadAll returns normally with the container only partly filled.
        /// </summary>
        public static Action<Exception> OnModuleLoadFail { private get; set; }
        /// <summary>
        /// Runs once, after every module has run without throwing. If this callback itself throws,
        /// the exception is caught below and goes to OnModuleLoadFail instead.
        /// </summary>
        public static Action OnModuleLoadSuccess { private get; set; }

        /// <summary>
        /// Rebuilt on each LoadAll call, so loaders added by an earlier call are never run a second
        /// time.
        /// </summary>
        private static List<Action> Modules { get; set; }

        /// <summary>
        /// Runs the global modules first and then localModules in the order given, all on the
        /// calling thread. Example: LoadAll(a, null, b) runs the 25 global loaders, then a, then b;
        /// AddModules drops the null. With no arguments, localModules is an empty array and only
        /// the global loaders run.
        /// </summary>
        public static void LoadAll(params Action[] localModules)
        {
            Modules = new List<Action>();

            AddModules(AppModules.GetGlobalModules());
            AddModules(localModules);

            // A single try covers the whole loop, so the first loader that throws stops every
            // loader after it. For example, if LoadConfigModule threw, nothing from DeepLinks
            // through AppState would be registered and the success callback would not fire.
            try
            {
                foreach (var loadModule in Modules)
                {
                    loadModule?.Invoke();
                }

                OnModuleLoadSuccess?.Invoke();
            }
            catch (Exception e)
            {
                OnModuleLoadFail?.Invoke(e);
            }
        }

        private static void AddModules(IEnumerable<Action> loadActions)
        {
            // A null sequence becomes an empty list and null entries are filtered out, so Modules
            // holds only actions that can be invoked.
            Modules.AddRange(loadActions?.Where(a => a != null) ?? new List<Action>());
        }

        /// <summary>
        /// Holds the app-wide loaders. It is nested and private, so only LoadAll can obtain the
        /// list.
        /// </summary>
        private static class AppModules
        {
            /// <summary>
            /// The list order is the call order, and some loaders resolve what earlier ones
            /// registered. CoursePlay resolves the authentication and golfer image services from
            /// the API module, Inbox resolves the on-property location checker from the common
            /// module, and Store resolves the account, payment and facility services from
            /// CheckoutFlow. If an entry moves above what it depends on, its Get calls fail and the
            /// rest of loading is aborted.
            /// </summary>
            public static List<Action> GetGlobalModules()
            {
                var appModules = new List<Action>();

                // LoadGlobal stays first, so the service locator is initialized before any other
                // loader runs.
                appModules.Add(LoadGlobal);
                appModules.Add(LoadCourseAppsModule);
                appModules.Add(LoadApiCommonAuthenticationModule);
                appModules.Add(LoadConfigModule);
                appModules.Add(LoadDeepLinksModule);
                appModules.Add(LoadSettingsModule);
                appModules.Add(LoadFederatedSearchModule);
                appModules.Add(LoadTeetimeResultModule);
                appModules.Add(LoadCheckoutFlowModule);
                appModules.Add(LoadCourseFavoriteModule);
                appModules.Add(LoadQuickLinksModule);
                appModules.Add(LoadRewardsModule);
                appModules.Add(LoadCoursePlayModule);
                appModules.Add(LoadAppEntryModule);
                appModules.Add(LoadSocialModule);
                appModules.Add(LoadActivityFeedModule);
                appModules.Add(LoadFeaturedService);
                appModules.Add(LoadSmartPlayModule);
                appModules.Add(LoadSmartPlayGeofenceModule);
                appModules.Add(LoadReviewModule);
                appModules.Add(LoadInboxModule);
                appModules.Add(LoadOnPropertyNotificationsModule);
                appModules.Add(LoadStoreModule);
                appModules.Add(LoadCommon);
                // Placed last, so the state coordinator and its services are registered after
                // everything the other loaders provide.
                appModules.Add(LoadAppStateModule);

                return appModules;
            }

            /// <summary>
            /// The start-up coordinator and what it runs; the platform registers the upgrade
            /// prompt, the Firebase values and the debug log.
            /// </summary>
            private static void LoadAppStateModule()
            {
                // One coordinator runs for the process: registering it again would dispose the
                // running one while the container is being changed.
                if (Locator.IsRegistered<Application.CyleRa.Interfaces.IAppStateCoordinator>())
                    return;
                // StateManager is registered as a concrete singleton, and IStateManager is then
                // mapped onto it with no scope of its own. Every other registration in this method
                // carries its own singleton scope.
                Locator.RegisterType<Application.Shared.Services.StateManager>(GetSingletonScope());
                Locator.Register<Application.Shared.Interfaces.IStateManager, Application.Shared.Services.StateManager>();
                Locator.Register<Application.Shared.Interfaces.IStateCoordinator, Application.Shared.Services.StateCoordinator>(GetSingletonScope());
                Locator.Register<Application.CyleRa.Interfaces.IAppStateLogger, Application.CyleRa.Services.AppStateLogger>(GetSingletonScope());
                Locator.Register<Application.CyleRa.Interfaces.IAppRetryService, Application.CyleRa.Services.AppRetryService>(GetSingletonScope());
                Locator.Register<Application.CyleRa.Interfaces.IAppInitializationService, Application.CyleRa.Services.AppInitializationService>(GetSingletonScope());
                Locator.Register<Application.CyleRa.Interfaces.IModuleRemoteConfigService, Application.CyleRa.Services.ModuleRemoteConfigService>(GetSingletonScope());
                Locator.Register<Application.CyleRa.Interfaces.IAppStateCoordinator, Application.CyleRa.Services.AppStateCoordinator>(GetSingletonScope());
                Locator.Register<RemoteConfigs.IRemoteConfigService, RemoteConfigs.RemoteConfigService>(GetSingletonScope());
            }

            private static void LoadCommon()
            {
                Locator.Register<ICustomAnalyticsSettings, CustomAnalyticsSettings>(GetSingletonScope());
            }

            private static void LoadGlobal()
            {
                // Each LoadAll call hands a newly created Unity-backed locator to
                // ServiceLocator.Initialize.
                ServiceLocator.Initialize(new ServiceIoCUnityLocator());
            }            

            /// <summary>
            /// Creates one API builder and registers the clients it exposes. It then passes the
            /// same builder to the course-play authentication, social and activity-feed loaders, so
            /// all of their clients come from this one builder. The method is public, but it sits
            /// in a private nested class, so it can only be reached from inside ModuleLoader.
            /// </summary>
            public static void LoadApiCommonAuthenticationModule()
            {                        
                var builder = new CyleRaApiBuilder();                          
                // Each call registers the property's value under its declared type, which the
                // generic call infers. A later Get of that type therefore returns this exact
                // object, not one the container builds.
                Locator.RegisterInstance(builder.CyleRaAuthenticationAccountApi);
                Locator.RegisterInstance(builder.CyleRaEmailOptInApi);
                Locator.RegisterInstance(builder.CyleRaLocationLookupApi);                                  
                Locator.RegisterInstance(builder.CyleRaApi);
                Locator.RegisterInstance(builder.CyleRaRateTagApi);
                Locator.RegisterInstance(builder.CyleRaFacilityApi);
                Locator.RegisterInstance(builder.CyleRaPaymentApi);
                Locator.RegisterInstance(builder.CyleRaInvoiceApi);
                Locator.RegisterInstance(builder.CyleRaOptInStatusApi);
                Locator.RegisterInstance(builder.CyleRaOptInCreateApi);
                Locator.RegisterInstance(builder.CyleRaProductApi);
                Locator.RegisterInstance(builder.CyleRaTeetimeResultApi);
                Locator.RegisterInstance(builder.CyleRaFacilitytApi);
                Locator.RegisterInstance(builder.IxraNexApi);
                Locator.RegisterInstance(builder.CyleRaReservationConfirmationApi);
                Locator.RegisterInstance(builder.CyleRaCourseFavoriteApi);
                // Unlike its neighbours, this client comes from a static factory rather than from
                // the builder.
                Locator.RegisterInstance(CyleRaGeoApiUtil.GetCyleRaGeoApiProvider());
                Locator.RegisterInstance(builder.CourseAppsScoringService);
                Locator.RegisterInstance(builder.CourseHoleGpsServiceCourseApp);
                Locator.RegisterInstance(builder.UserAccountGpsService);
                Locator.RegisterInstance(builder.ScoringFriendApi);
                Locator.RegisterInstance(builder.ScoringRoundApi);
                Locator.RegisterInstance(builder.CyleRaRewardsApi);
                Locator.RegisterInstance(builder.InterstitialApi);   
                Locator.RegisterInstance(builder.SmartPlayOrderProviderRefit);
                Locator.RegisterInstance(builder.SmartPlayMenuProviderRefit);
                Locator.RegisterInstance(builder.WelveVelRefit);
                Locator.RegisterInstance(builder.SmartPlayFacilityProviderRefit);
                Locator.RegisterInstance(builder.SmartPlayCheckInProviderRefit);   
                Locator.RegisterInstance(builder.CharityConfigProviderRefit);
                Locator.RegisterInstance(builder.TrackingProviderRefit);
                Locator.RegisterInstance(builder.CourseAppsRefit);
                Locator.RegisterInstance(builder.NotificationsRefit);     
                Locator.RegisterInstance(builder.TeeTimesApiRefit);
                Locator.RegisterInstance(builder.AuthenticationCourseAppApiRefit);     
                Locator.RegisterInstance(builder.MembershipsApiRefit);  
                Locator.RegisterInstance(builder.GiftCertificatesApiRefit);                 
                Locator.RegisterInstance(builder.FeaturedProductsApiRefit);
                Locator.RegisterInstance(builder.PartnerBookingApiRefit);                
                Locator.RegisterInstance(builder.TeeTimesInvoiceApiRefit);
                Locator.RegisterType<CyleRaRateTagService>(GetSingletonScope());

                // The common and authentication registrations are made here rather than from the
                // global list. Every loader after this one in the list can therefore resolve them,
                // including CoursePlay and Inbox.
                LoadCommonModule();
                LoadAuthenticationModule();
                // The builder is passed on so these loaders register clients from this same
                // builder. The course-play loader also configures one of its message handlers.
                LoadCoursePlayAuthenticationModule(builder);
                LoadSocialModuleRefit(builder);
                LoadActivityFeedModuleRefit(builder);
                // Runs last in this method, after LoadCoursePlayAuthenticationModule has set the
                // scoring handler's signature generator on the same builder.
                builder.GnTokenMessageHandler.Initialize();                
            }

            private static void LoadCommonModule()
            {
                // With Auto, Newtonsoft writes a type name only when an object's runtime type
                // differs from its declared type. Values stored as an interface or a base type
                // therefore come back as the same concrete class.
                var jsonSerializations = new JsonSerializerSettings()
                {
                    TypeNameHandling = TypeNameHandling.Auto
                };
                // This goes into Splat's locator, which is a separate container from Locator.
                // Akavache looks up JsonSerializerSettings there, so the blob caches created by
                // later loaders serialize with these settings. The factory returns the same
                // settings object on every call.
                Splat.Locator.CurrentMutable.Register(() => jsonSerializations, typeof(JsonSerializerSettings));                

                // BlobCache.Secure is Akavache's encrypted store. The caches built in later
                // loaders wrap this same instance.
                Locator.RegisterInstance(BlobCache.Secure);
                
                // No scope is passed, so the container builds a new provider on each resolve.
                Locator.Register<ISecureCacheProvider, SecureCacheProvider>();

                // ChannelIdProvider has no state and reads the environment on every access, so one
                // shared instance always reports the current channel.
                Locator.Register<IChannelIdProvider, ChannelIdProvider>(GetSingletonScope());

                Locator.Register<ILocationLookupService, LocationLookupService>(GetSingletonScope());

                Locator.Register<IGolferImageService, GolferImageService>(GetSingletonScope());

                Locator.Register<CyleRa.Model.IStringLocalizerService, CyleRa.Model.StringLocalizerService>(GetSingletonScope());

                // This app's texts already name its own brand's offers, so they are kept as written.
                Cylera.Mobile.Services.Common.Resources.ModuleResources.LocalizeLocalBrandFunc = word => word;

                // The inbox loader resolves this checker when it builds its notification cache, so
                // this registration must run before LoadInboxModule.
                Locator.Register<Business.Geofence.IOnPropertyLocationChecker, Business.Geofence.OnPropertyLocationChecker>(GetSingletonScope());
            }

            private static void LoadConfigModule()
            {
                // The config manager is keyed by a version constant, starts from the static
                // configs, and persists through Akavache's unencrypted local-machine store rather
                // than the secure one.
                var configManager = new SolreZoConfigManager(CyleraConfigConstant.Version, SolreZo.AppConfig.CyleRaConfig.MakeStaticConfigs(), BlobCache.LocalMachine);

                // RemoteConfigUrls gets a new list copied from the constant's sequence, so edits
                // to the service's list never reach the constant. Debug logging is turned off.
                var appConfigService = new AppConfigService(configManager)
                {
                    RemoteConfigUrls = CyleraConfigConstant.OverrideConfigUrls.ToList(),
                    IsLogDebug = false,
                };

                // Registered as an instance, so every resolve returns this configured object
                // rather than a new one built by the container.
                Locator.RegisterInstance(appConfigService, GetSingletonScope());
            }

            private static void LoadDeepLinksModule()
            {
                var deepLinkService = new DeepLinkService
                {
                    DeepLinkFilter = new CyleRaDeepLinkFilter(),
                    ShouldOpenDeepLink = deepLink =>
                    {
                        return deepLink.Kind != DeepLink.Type.UnknownUrl &&
                            deepLink.Kind != DeepLink.Type.CyleRaUnmatchedUrl;
                    }
                };

                // The explicit type argument registers the object under IDeepLinkService. Without
                // it, the inferred type would be the concrete DeepLinkService, and a Get of the
                // interface would not find it.
                Locator.RegisterInstance<IDeepLinkService>(deepLinkService, GetSingletonScope());

                Locator.Register<CyleRa.Business.DeepLinks.Interfaces.IDeepLinkBuilder, DeepLinkBuilder>(GetSingletonScope());                                        
            }

            private static void LoadSettingsModule()
            {
                Locator.RegisterType<AppSettingsService>(GetSingletonScope());
            }

            private static void LoadAuthenticationModule()
            {
                // The API provider and the cache provider get no scope and are rebuilt on each
                // resolve, while the authentication service below is one shared singleton.
                Locator.Register<IAuthenticationApiProvider, AuthenticationApiProvider>();

                // Resolving IAuthenticationService yields ScoringAuthenticationService.
                // LoadCoursePlayModule resolves this instance and passes it into the course-play
                // cache.
                Locator.Register<IAuthenticationService, ScoringAuthenticationService>(GetSingletonScope());

                Locator.Register<IAuthenticationCacheProvider, AuthenticationCacheProvider>();

                // A settings object is built once here and kept for the container's lifetime.
                Locator.RegisterInstance(GetPasswordRecoverySettings(), GetSingletonScope());
                // The key is the class AccountValidationService, so resolving that class returns
                // the ApiError subclass instead.
                Locator.Register<AccountValidationService, AccountValidationApiErrorCourseAppService>(GetSingletonScope());
                Locator.Register<IDefaultCountryService, DefaultCountryService>(GetSingletonScope());
                Locator.Register<IAccountCreationConfigurationProvider, AccountCreationConfigurationProvider>(GetSingletonScope());
                Locator.Register<ICyleRaEmailOptInAccessTokenProvider, CyleRaAccountEmailOptInAccessTokenProvider>(GetSingletonScope());
            }

            private static void LoadFederatedSearchModule()
            {
                Locator.Register<IFederatedSearchApiProvider, FederatedSearchApiProvider>(GetSingletonScope());

                Locator.Register<IFederatedSearchService, FederatedSearchService>(GetSingletonScope());

                Locator.Register<IFederatedSearchActionService, FederatedSearchActionService>(GetSingletonScope());

                Locator.Register<IFederatedSearchSectionActionService, FederatedSearchSectionActionService>(GetSingletonScope());

                Locator.Register<ICurrentFilterTagService, CurrentFilterTagService>(GetSingletonScope());
            }

            private static void LoadTeetimeResultModule()
            {
                // The facility cache is built on the secure store and registered under its
                // interface.
                var facilityCache = new FacilitiesCache(BlobCache.Secure);
                Locator.RegisterInstance<IFacilitiesCache>(facilityCache, GetSingletonScope());

                 // The default tee-time filters are fixed at start-up as written: players 0,
                 // sorting by distance, 25 miles, Holes.None, hot deals off and no facilities
                 // selected. The private-course filter flag is taken from a search constant.
                 var filterProvider = TeetimesFiltersProviderCourseApp.Create(
                    players: 0,
                    sorting: TeetimeSortingType.Distance,                    
                    distanceInMiles: 25d,
                    numberOfHoles: Holes.None,           
                    hotDealsOnly: false,
                    hidePrivateCourseFilter: CyleRaSearchConstant.HidePrivateCourseFilter,
                    facilitiesSelected: null);        
                
                Locator.RegisterInstance<ITeetimesFiltersProvider>(filterProvider, GetSingletonScope());

                Locator.Register<ITeetimesApiProvider, TeetimesApiProvider>(GetSingletonScope());

                Locator.Register<ITeetimesGeneralProvider, TeetimesGeneralProvider>(GetSingletonScope());

                Locator.Register<IAnnouncementProvider, AdServer.AnnouncementAdServer>(GetSingletonScope());

                Locator.Register<IConfigurationProvider, CyleRa.Business.Services.TeetimesResult.ConfigurationProvider>(GetSingletonScope());

                Locator.Register<IGeolocatorProvider, CrossGeolocatorProvider>(GetSingletonScope());

                Locator.Register<ICourseDetailsApiProvider, IxraNexApiProvider>(GetSingletonScope());

                Locator.Register<IFacilityApiProvider, FacilityApiProvider>(GetSingletonScope());

                Locator.Register<ITeeTimesResultCacheProvider, CyleRa.Business.Services.TeetimesResult.TeeTimesResultCacheProvider>(GetSingletonScope());

                Locator.Register<IFilterSponsorConfiguration, FilterSponsorConfiguration>(GetSingletonScope());
                Locator.Register<IHotDealSponsorConfiguration, HotDealSponsorConfiguration>(GetSingletonScope());
                Locator.Register<IAlternateTeeTimeConfiguration, AlternateTeeTimeConfiguration>(GetSingletonScope());
                Locator.Register<ITeetimeSummaryConfiguration, TeetimeSummaryConfiguration>(GetSingletonScope());
                Locator.Register<IPrivateCourseConfiguration, PrivateCourseConfiguration>(GetSingletonScope());
            }

            private static void LoadCheckoutFlowModule()
            {
                // The API service is registered once as a singleton class, and the service
                // interfaces below are mapped onto it without scopes of their own.
                // IUniversalOptinConfig, in the middle, maps to a separate provider with no scope.
                Locator.RegisterType<CyleRaApiService>(GetSingletonScope());
                Locator.Register<ICyleRaFacilityService, CyleRaApiService>();
                Locator.Register<ICyleRaPaymentService, CyleRaApiService>();
                Locator.Register<ICyleRaProductService, CyleRaApiService>();
                Locator.Register<ICyleRaInvoiceService, CyleRaApiService>();
                Locator.Register<IUniversalOptinConfig, OptinServiceProvider>();
                Locator.Register<ICyleRaCustomerOptInService, CyleRaApiService>();
                Locator.Register<ICyleRaReservationConfirmationService, CyleRaApiService>();

                Locator.RegisterType<PaymentCardManager>(GetSingletonScope());

                // The logging payment service is registered once as a singleton class. Its base
                // class and the account and payment manager interfaces are all mapped onto it. The
                // store loader later resolves IAccountManager and IPaymentManager through these
                // mappings.
                Locator.RegisterType<AccountPaymentServicePlusLog>(GetSingletonScope());
                Locator.Register<AccountPaymentService, AccountPaymentServicePlusLog>();
                Locator.Register<IAccountManager, AccountPaymentServicePlusLog>();
                Locator.Register<IPaymentManager, AccountPaymentServicePlusLog>();

                // No scope is passed, so each resolve builds a new sidecart account service.
                Locator.Register<SidecartCreateAccountService, CyleRa.Checkout.Service.Refit.ApiErrorSidecartCreateAccountService>();

                // ReservationHistoryManager is used as a class key and maps to the logging
                // subclass, held as a singleton.
                Locator.Register<ReservationHistoryManager, ReservationHistoryManagerPlusLog>(GetSingletonScope());

                Locator.RegisterType<VipAccountManager>(GetSingletonScope());
                Locator.Register<IVipAccountManager, CyleRa.Checkout.Service.Manager.VipAccountManager>();

                Locator.RegisterType<VipProductProvider>(GetSingletonScope());
                Locator.Register<IVipProductProvider, VipProductProvider>();

                Locator.RegisterType<VipProductSelector>(GetSingletonScope());

                Locator.Register<IVipLandingProvider, VipLandingProvider>(GetSingletonScope());
                // IMembershipPopUpService here is the using alias for the checkout VIP interface.
                // The next line registers a different interface with the same name from the
                // membership services, with a different presenter. Swapping the two qualifications
                // would swap which presenter each caller gets.
                Locator.Register<IMembershipPopUpService, MembershipPopUpPresenterService>(GetSingletonScope());
                Locator.Register<Services.Membership.IMembershipPopUpService, VipPopUpPresenterService>(GetSingletonScope());
                Locator.Register<IInterstitialApi, InterstitialApi>(GetSingletonScope());
                Locator.RegisterType<AdOverlayPresenterService>(GetSingletonScope());
                Locator.Register<IAdOverlayPresenterService, AdOverlayPresenterService>();                

                CheckoutModuleApiExceptionUtil.SetCheckoutModuleExceptionLogic();

                // If the error's code counts as an unknown tee-time code, the user sees the fixed
                // text below; any other error shows its own Message. Example: when
                // IsUnknownTeeTimeErrorCode returns true for e.Code, the server message is
                // replaced by the "no longer available" text.
                CheckoutUiUtil.GetErrorMessageFunc = e => CheckoutModuleExceptionUtil.IsUnknownTeeTimeErrorCode(e.Code)
                    ? @"The tee time is no longer available or we are having trouble reserving the tee time"
                    : e.Message;

                Locator.Register<INorsaNexGeneralProvider, NorsaNexGeneralProvider>(GetSingletonScope());
                
                // The featured-products cache wraps the secure store and is registered under its
                // interface, so FeaturedProductsService can resolve it by IFeaturedProductsCache.
                var featuredProductsCache = new FeaturedProductsCache(BlobCache.Secure);
                Locator.RegisterInstance<IFeaturedProductsCache>(featuredProductsCache, GetSingletonScope());
                Locator.Register<IFeaturedProductsService, FeaturedProductsService>(GetSingletonScope());
                Locator.Register<IPartnerBookingService, PartnerBookingService>(GetSingletonScope());
            }

            private static void LoadCourseFavoriteModule()
            {
                Locator.RegisterType<CourseFavoritesService>(GetSingletonScope());
            }

            private static void LoadQuickLinksModule()
            {
                Locator.Register<IQuickLinksGeneralProvider, QuickLinksGeneralProvider>(GetSingletonScope());
            }

            private static void LoadRewardsModule()
            {                
                // CustomerRewardsService is registered once as a singleton class. Through the two
                // mappings below, it answers both IRewardsService and the checkout module's
                // IRewardsProvider.
                Locator.Register<IRewardsApiProvider, RewardsApiProvider>(GetSingletonScope());                                
                Locator.RegisterType<CustomerRewardsService>(GetSingletonScope());
                Locator.Register<IRewardsService, CustomerRewardsService>();
                Locator.Register<CyleRa.Checkout.Service.Rewards.IRewardsProvider, CustomerRewardsService>();
            }

            private static void LoadCoursePlayAuthenticationModule(
                CyleRaApiBuilder apiBuilder
                )
            {
                // The provider is registered here and resolved on the next line. Because its scope
                // is container-controlled, the object assigned to the builder is the same one that
                // any later resolve of IGpsConfigurationProvider returns.
                Locator.Register<IGpsConfigurationProvider, GpsConfigurationProvider>(GetSingletonScope());

                // Sets the signature generator on the scoring message handler of the shared
                // builder, so that handler uses the registered GPS configuration provider.
                apiBuilder.ScoringSignatureMessageHandler.SignatureGenerator = Locator.Get<IGpsConfigurationProvider>();
                Locator.RegisterInstance(apiBuilder.UserAccountGpsService);
                Locator.Register<IUserAccountGpsApiProvider, UserAccountGpsApiProvider>(GetSingletonScope());
                Locator.RegisterInstance(apiBuilder.DataAnalysisApi);
                Locator.Register<IDataAnalisysApiConverter, DataAnalisysApiConverterRefit>(GetSingletonScope());

                // The auth data cache wraps the secure store and is registered under its interface
                // as one instance.
                var beAuthDataCache = new BeAuthDataCache(BlobCache.Secure);
                Locator.RegisterInstance<IBeAuthDataCache>(beAuthDataCache, GetSingletonScope());
            }

            private static void LoadCoursePlayModule()
            {
                Locator.Register<IGeoLookup, GeoLookup>(GetSingletonScope());
                Locator.RegisterType<GeoLocateSearchService>(GetSingletonScope());
                Locator.RegisterType<CoordinatesLocationService>(GetSingletonScope());

                // Built eagerly from both Akavache stores and from the authentication and golfer
                // image services, which are resolved here. Both services are registered inside the
                // API module earlier in the global list; if that order changes, these Get calls
                // fail and loading stops.
                var coursePlayCache = new AppCoursePlayCache(
                    BlobCache.Secure,
                    BlobCache.LocalMachine,
                    Locator.Get<IAuthenticationService>(),
                    Locator.Get<IGolferImageService>());

                Locator.RegisterInstance<ICoursePlayCache>(coursePlayCache, GetSingletonScope());
                Locator.Register<ICourseServiceApiKeyProvider, CourseServiceApiKeyProvider>(GetSingletonScope());
                Locator.RegisterType<CourseHoleLookupService>(GetSingletonScope());

                Locator.RegisterType<CoursePlaySettingsViewModel>(GetSingletonScope());
                // The view model is resolved and initialized during loading. Because its
                // registration is a singleton, screens that resolve it later get this already
                // initialized instance.
                Locator.Get<CoursePlaySettingsViewModel>().Initialize();

                // The service is resolved right after it is registered, and its Cache is set to
                // the registered course-play cache. If the mapping ever points to another type,
                // the as cast yields null, and the resulting exception ends loading through
                // LoadAll's catch.
                Locator.Register<IGpsAccountService, GpsAccountService>(GetSingletonScope());
                (Locator.Get<IGpsAccountService>() as GpsAccountService).Cache = Locator.Get<ICoursePlayCache>();

                Locator.Register<IRoundScoringService, RoundScoringService>(GetSingletonScope());
                Locator.RegisterType<RoundSetupManager>(GetSingletonScope());
                Locator.RegisterType<BackendRoundScorecardManager>(GetSingletonScope());
                Locator.Register<ICoursePlaySponsorConfigService, CoursePlaySponsorConfig>(GetSingletonScope());
            }

            private static void LoadAppEntryModule()
            {
                Locator.Register<IAppEntryPresenterService, AppEntryPresenterService>(GetSingletonScope());
            }

            private static void LoadSocialModuleRefit(
                CyleRaApiBuilder apiBuilder            
                )
            {                              
                // Registers the raw social clients from the shared builder. This runs inside the
                // API module, well before LoadSocialModule registers the provider classes that sit
                // over them.
                Locator.RegisterInstance(apiBuilder.SocialFriendshipApiProviderRefit);
                Locator.RegisterInstance(apiBuilder.SocialReservationApiProviderRefit);
                Locator.RegisterInstance(apiBuilder.SocialUserProfileApiProviderRefit);
                Locator.RegisterInstance(apiBuilder.SocialPrivacySettingsApiProviderRefit);            
            }

            private static void LoadSocialModule()
            {
                // These provider registrations sit over the social clients that
                // LoadSocialModuleRefit registered earlier.
                Locator.Register<ISocialFriendshipApiProvider, Cylera.Social.Providers.Refit.SocialFriendshipApiProvider>(GetSingletonScope());
                Locator.Register<ISocialPrivacySettingsApiProvider, Cylera.Social.Providers.Refit.SocialPrivacySettingsApiProvider>(GetSingletonScope());
                Locator.Register<ISocialReservationApiProvider, Cylera.Social.Providers.Refit.SocialReservationApiProvider>(GetSingletonScope());
                Locator.Register<ISocialUserProfileApiProvider, Cylera.Social.Providers.Refit.SocialUserProfileApiProvider>(GetSingletonScope());
                Locator.Register<IGnUserProfileProvider, GnUserProfileProvider>(GetSingletonScope());
                Locator.Register<ISocialProfileService, SocialProfileService>(GetSingletonScope());
                Locator.Register<IInvitePlayService, Cylera.Social.Services.InvitePlay.InvitePlayService>(GetSingletonScope());
                Locator.Register<INotificationService, Cylera.Social.Services.Notification.NotificationService>(GetSingletonScope());                
                // These two services come from helper factories and are registered as built
                // instances under their inferred types.
                Locator.RegisterInstance(ServiceHelper.CreateSocialFindFriendService());
                Locator.RegisterInstance(ServiceHelper.CreateSocialFriendRequestService());
                Locator.Register<IObscenityFilterService, ObscenityFilterService>(GetSingletonScope());
                Locator.Register<IObsceneWordListProvider, GnObsceneWordsProvider>(GetSingletonScope());
                // Both keys are classes mapped to their ApiError subclasses, following the same
                // pattern as account validation.
                Locator.Register<CustomerProfileValidationService, CustomerProfileValidationApiErrorService>(GetSingletonScope());
                Locator.Register<SocialProfileValidationService, SocialProfileValidationApiErrorService>(GetSingletonScope());
                // The photo repository is created by a builder helper and registered as that one
                // built instance.
                Locator.RegisterInstance(AmazonS3Builder.GenerateAmazonS3Repository());
                Locator.Register<ISocialGeneralProviderService, SocialGeneralProviderService>(GetSingletonScope());
            }

            private static void LoadActivityFeedModuleRefit(
                CyleRaApiBuilder apiBuilder)
            {                            
                // Only the raw client is registered here. LoadActivityFeedModule adds the provider
                // and the service over it later in the global list.
                Locator.RegisterInstance(apiBuilder.ActivityFeedServiceApi);
            }

            private static void LoadActivityFeedModule()
            {
                Locator.Register<CyleRa.ActivityFeed.Client.IActivityFeedServiceApiProvider, CyleRa.ActivityFeed.Client.Refit.ActivityFeedServiceApiProvider>(GetSingletonScope());
                Locator.Register<CyleRa.ActivityFeed.Client.IActivityFeedService, CyleRa.ActivityFeed.Client.ActivityFeedService>(GetSingletonScope());
            }

            private static void LoadSmartPlayModule()
            {
                Locator.Register<IGnGeneralProvider, GnGeneralProvider>(GetSingletonScope());
                Locator.Register<IGnPaymentProvider, GnPaymentProvider>(GetSingletonScope());
                Locator.Register<ISmartPlayMenuApiProvider, Cylera.Smart.Play.Providers.Refit.Provider.SmartPlayMenuApiProvider>(GetSingletonScope());
                Locator.Register<ISmartPlayOrderApiProvider, Cylera.Smart.Play.Providers.Refit.Provider.SmartPlayOrderApiProvider>(GetSingletonScope());
                Locator.Register<ISmartPlayFacilityApiProvider, Cylera.Smart.Play.Providers.Refit.Provider.SmartPlayFacilityApiProvider>(GetSingletonScope());
                Locator.Register<ISmartPlayWebApiProvider, Cylera.Smart.Play.Providers.Refit.Provider.SmartPlayWebApiProvider>(GetSingletonScope());
                Locator.Register<ISmartPlayCheckInApiProvider, Cylera.Smart.Play.Providers.Refit.Provider.SmartPlayCheckInApiProvider>(GetSingletonScope());
                Locator.Register<ISmartPlayVendorService, SmartPlayVendorService>(GetSingletonScope());
                Locator.Register<ISmartPlayOrderService, SmartPlayOrderService>(GetSingletonScope());
                Locator.Register<ISmartPlayDevicesService, SmartPlayDevicesService>(GetSingletonScope());
               
                // The menu and landing-page services use their CourseApps variants; the other
                // SmartPlay services use the shared implementations.
                Locator.Register<ISmartPlayMenuService, SmartPlayMenuServiceCourseApps>(GetSingletonScope());
                Locator.Register<ISmartPlayCartService, SmartPlayCartService>(GetSingletonScope());
                Locator.Register<ISmartPlayLandingPageService, SmartPlayLandingPageServiceCourseApps>(GetSingletonScope());
                Locator.Register<ISmartPlayCheckInService, SmartPlayCheckInService>(GetSingletonScope());
            }

            private static void LoadSmartPlayGeofenceModule()
            {
                Locator.Register<Cylera.Geofence.Common.Provider.IGeofenceGeneralProvider, CyleRa.Business.Services.Geofence.GeofenceGeneralProvider>(GetSingletonScope());

                Locator.Register<IGeofenceApiServiceProvider, GeofenceApiServiceProvider>(GetSingletonScope());
                Locator.Register<CyleRa.Business.Services.Geofence.ISmartPlayCustomerInfoService, CyleRa.Business.Services.Geofence.SmartPlayCustomerInfoService>(GetSingletonScope());
            }

            private static void LoadReviewModule()
            {
                Locator.Register<IReviewGeneralService, ReviewGeneralService>(GetSingletonScope());
            }

            /// <summary>
            /// Returns a new manager on each call because a Unity lifetime manager can serve only
            /// one registration; reusing one across registrations makes Unity throw.
            /// ContainerControlledLifetimeManager keeps one instance per registration for the
            /// container's lifetime and disposes it along with the container.
            /// </summary>
            private static LifetimeManager GetSingletonScope()
            {
                return new ContainerControlledLifetimeManager();
            }

            /// <summary>
            /// Builds a new settings object on each call; LoadAuthenticationModule calls it once
            /// and registers the result. The forgot-password URL comes from a constant, while the
            /// other URLs and all the title and message texts are fixed literals.
            /// </summary>
            private static Cylera.Mobile.Services.Authentication.Models.PasswordRecoverySettings GetPasswordRecoverySettings()
            {
                return new Cylera.Mobile.Services.Authentication.Models.PasswordRecoverySettings() {
                    ForgotPasswordUrl = CyleRaPasswordRecoveryConstant.ForgotPasswordUrl,
                    LoginUrl = "https://www.teetimes.example/customer/login",
                    ResetPasswordUrl = "https://www.teetimes.example/account/reset-password",
                    TitleSuccessText = "Check Your Email",
                    SuccessText = "You will receive an email with instructions shortly",
                    TitleErrorText = "Error",
                    GeneralErrorText = "An unknown error occurred",
                    TitleValidationErrorText = "Invalid email address",
                    ValidationErrorText = "Please enter a valid email address",
                };
            }

            private static void LoadFeaturedService()
            {
                Locator.Register<IFeatureService, FeatureService>(GetSingletonScope());                
            }

            private static void LoadCourseAppsModule()
            {
                // Registering needs none of a type's dependencies to exist yet, because Unity
                // builds the instance on first resolve. That is why this loader can run before the
                // API module; only the direct Locator.Get calls elsewhere impose an order.
                Locator.Register<ICourseAppsService, CourseAppsService>(GetSingletonScope());
                Locator.Register<ICourseAppsUserApiService, CourseAppsUserApiService>(GetSingletonScope());
                Locator.Register<ITeeTimesService, TeeTimesService>(GetSingletonScope());                
                Locator.Register<IAuthenticationCourseAppService, AuthenticationCourseAppService>(GetSingletonScope());
            }

            private static void LoadInboxModule()
            {
                // Resolves the on-property location checker registered by LoadCommonModule. That
                // module runs inside the API module, which comes before this one in the global
                // list.
                var inAppNotificationCache = new InAppNotificationCache(BlobCache.Secure, Locator.Get<IOnPropertyLocationChecker>());
                Locator.RegisterInstance<IInAppNotificationCache>(inAppNotificationCache, GetSingletonScope());

                Locator.Register<IInAppNotificationsService, InAppNotificationsService>(GetSingletonScope());
                Locator.Register<INavigationService, CyleRa.Business.Common.Navigation.GnNavigationService>(GetSingletonScope());

                // No scope is passed, so each resolve builds a fresh command or view model, and
                // separate screens get separate instances.
                Locator.RegisterType<NavigateInAppCommand>();
                Locator.RegisterType<OpenInWebViewCommand>();
                Locator.RegisterType<InboxViewModel>();
                Locator.RegisterType<PromotionsViewModel>();
                Locator.RegisterType<NotificationsViewModel>();
                Locator.RegisterType<InAppNotificationDetailsViewModel>();
            }

            private static void LoadOnPropertyNotificationsModule()
            {
                // The notification cache wraps the secure store and is registered under its
                // interface as one instance.
                var notificationCache = new NotificationCache(BlobCache.Secure);
                Locator.RegisterInstance<INotificationCache>(notificationCache, GetSingletonScope());

                Locator.Register<IOnPropertyNotificationsService, OnPropertyNotificationsService>(GetSingletonScope());
            }

            private static void LoadStoreModule()
            {
                // All four store caches wrap the same secure store, and each is registered under
                // its own interface.
                var membershipsCache = new MembershipsCache(BlobCache.Secure);
                Locator.RegisterInstance<IMembershipsCache>(membershipsCache, GetSingletonScope());

                var userMembershipsCache = new UserMembershipsCache(BlobCache.Secure);
                Locator.RegisterInstance<IUserMembershipsCache>(userMembershipsCache, GetSingletonScope());

                var giftCertificatesCache = new GiftCertificatesCache(BlobCache.Secure);
                Locator.RegisterInstance<IGiftCertificatesCache>(giftCertificatesCache, GetSingletonScope());

                var onlineStoreOrderCache = new OnlineStoreOrderCache(BlobCache.Secure);
                Locator.RegisterInstance<IOnlineStoreOrderCache>(onlineStoreOrderCache, GetSingletonScope());

                Locator.Register<IMembershipsStoreService, MembershipsStoreService>(GetSingletonScope());
                Locator.Register<IGiftCertificatesStoreService, GiftCertificatesStoreService>(GetSingletonScope());
                Locator.Register<IOnlineStoreOrderService, OnlineStoreOrderService>(GetSingletonScope());

                // Built directly from dependencies resolved now. The account, payment and facility
                // services come from CheckoutFlow, which runs earlier, and the memberships store
                // service is registered a few lines above.
                var membershipCheckoutManager = new MembershipCheckoutManager(
                    Locator.Get<CyleRa.Checkout.Service.IAccountManager>(),
                    Locator.Get<CyleRa.Checkout.Service.IPaymentManager>(),
                    Locator.Get<CyleRa.Checkout.Service.ICyleRaFacilityService>(),
                    Locator.Get<IMembershipsStoreService>());

                // No type argument is given, so the manager is registered under
                // MembershipCheckoutManager itself.
                Locator.RegisterInstance(membershipCheckoutManager, GetSingletonScope());

                // The gift-certificate manager needs only the payment manager and the
                // gift-certificate store service registered above.
                var giftCertificateCheckoutManager = new GiftCertificateCheckoutManager(
                    Locator.Get<CyleRa.Checkout.Service.IPaymentManager>(),
                    Locator.Get<IGiftCertificatesStoreService>());

                Locator.RegisterInstance(giftCertificateCheckoutManager, GetSingletonScope());
            }
        }

        /// <summary>
        /// Private to ModuleLoader, yet LoadCommonModule registers it with the container as the
        /// singleton IChannelIdProvider.
        /// </summary>
        private class ChannelIdProvider : IChannelIdProvider
        {
            /// <summary>
            /// Reads AppEnvironment.ChannelId on every access and converts it with ToString, so a
            /// change to the environment value shows up on the next read.
            /// </summary>
            public string ChannelId { get => AppEnvironment.ChannelId.ToString(); }

            public ChannelIdProvider()
            {
            }
        }

        /// <summary>
        /// Supplies the email opt-in access token from a constant, returning the same value on
        /// every read. LoadAuthenticationModule registers it as a singleton.
        /// </summary>
        public class CyleRaAccountEmailOptInAccessTokenProvider : ICyleRaEmailOptInAccessTokenProvider
        {
            public string AccessToken { get => CyleRaAccountOptInConstant.OptInAccessToken; }

            public CyleRaAccountEmailOptInAccessTokenProvider()
            {
            }
        }
    }
}
