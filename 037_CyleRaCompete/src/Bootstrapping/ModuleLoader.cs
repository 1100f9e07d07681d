/*
 * Sets up the app's dependency registrations. A static constructor creates one DependencyLoader
 * and gives it two callbacks: one fills the Locator with service registrations, and the other
 * resolves a few of them to finish configuration. Registration runs group by group in a fixed
 * order. That order matters because the course-play group resolves services from earlier groups as
 * soon as it runs. Most groups only map interfaces to implementations, but some build objects on
 * the spot and register one object under several interfaces. The finishing step sets static values
 * from resolved services and starts an asynchronous settings read that overwrites competition
 * defaults when it completes.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Newtonsoft.Json;

namespace CyleRa.Compete.Bootstrapping
{
    /// <summary>
    /// Static class, so its only state is the Loader property and the static fields of the services
    /// it configures; nothing here can be created per screen or per test.
    /// </summary>
    public static class ModuleLoader
    {
        #region Properties

        /// <summary>
        /// Set once in the static constructor and read-only afterwards, so every caller sees the
        /// same loader and the same two callbacks.
        /// </summary>
        public static DependencyLoader Loader { get; }

        #endregion

        #region constructors

        /// <summary>
        /// C# runs this once, before Loader is first read, so the callbacks are always attached by
        /// the time any code can reach the loader.
        /// </summary>
        static ModuleLoader()
        {
            // Only the loader itself decides when the two callbacks run; this class just supplies
            // them as method groups.
            Loader = new DependencyLoader();
            // This callback only registers services. The one exception is the course-play group,
            // which also resolves services it needs to build its objects.
            Loader.RegisterCommon = RegisterCommonDependencies;
            // Resolves services that RegisterCommonDependencies registered, so it only works once
            // that callback has already run.
            Loader.PostRegister = FinalizeRegistrations;
        }

        #endregion

        #region register dependencies

        /// <summary>
        /// Call order is load-bearing. RegisterCommonServices adds the blob caches,
        /// RegisterAuthenticationModule adds IAuthenticationService, and RegisterGraphApi adds the
        /// player-round and competition services. RegisterCoursePlayModule fetches all of these
        /// with Locator.Get straight away, so moving it above any of those groups would make those
        /// lookups fail at startup.
        /// </summary>
        private static void RegisterCommonDependencies()
        {
            //base
            RegisterMainApplicationServices();

            //DataProcessing
            RegisterDataProcessors();

            //DeepLinking
            RegisterDeepLinkingService();

            //Device
            RegisterDeviceDataServices();

            //DataRecording
            RegisterDataRecordingService();

            //Common Service
            RegisterCommonServices();

            //Authentication Module
            RegisterAuthenticationModule();

            //CyleRa API refit
            RegisterCyleRaApi();

            //Compete
            RegisterCompeteModule();

            //Social Module
            RegisterSocialModule();

            //Graph API
            RegisterGraphApi();

            //Course Play Module
            RegisterCoursePlayModule();
            
            //Activity Abstraction
            RegisterActivityFeedModule();
            
            //Achievement Abstraction
            RegisterAchievementModule();
            
            //Weather Abstraction
            RegisterWeatherService();
            
            //Push Services
            RegisterPushServices();

            //Notification Module
            RegisterNotificationModule();

            //LanreDor Subscriptions
            RegisterLanreDorSubscriptions();

            //App Settings Service
            RegisterAppSettingsServices();
            
            //Force Upgrade
            RegisterForceUpgradeService();

            //Marketing Cloud
            RegisterMarketingCloud();

            //Watch Service
            RegisterWatchService();
        }

        #endregion

        #region Dependency registration

        /// <summary>
        /// Builds the feature service by hand so its main feature set is fixed before anything
        /// resolves IFeatureService.
        /// </summary>
        private static void RegisterMainApplicationServices()
        {
            //Register feature service
            var featureService = new Services.Feature.FeatureService();
            // The set holds five entries. Because it is a HashSet, adding the same FeatureItem
            // twice still leaves a single entry.
            featureService.SetMainFeatures(new System.Collections.Generic.HashSet<Navigation.Models.FeatureItem>
                {
                    Navigation.Models.FeatureItem.Competitions,
                    Navigation.Models.FeatureItem.Invites,
                    Navigation.Models.FeatureItem.Play,
                    Navigation.Models.FeatureItem.Stats,
                    Navigation.Models.FeatureItem.Account
                });

            // Registers the already configured object, not the type, so consumers get this
            // instance with its main features already set.
            Locator.RegisterInstance<Services.Feature.IFeatureService>(featureService);
        }

        /// <summary>
        /// Only the double-tap detector is transient; the swing detector and the three scoring
        /// agents use SingletonTypeManager.
        /// </summary>
        private static void RegisterDataProcessors()
        {
            // Uses TransientTypeManager, unlike the other detectors and agents in this group.
            Locator.RegisterType<DataProcessing.Detectors.DeviceDoubleTapDetector>(LifetimeManagers.TransientTypeManager);
            Locator.RegisterType<DataProcessing.Detectors.GolfSwingDetector>(LifetimeManagers.SingletonTypeManager);
            Locator.RegisterType<Services.AutoScoring.Agents.CourseActivityAgent>(LifetimeManagers.SingletonTypeManager);
            Locator.RegisterType<Services.AutoScoring.Agents.HoleActivityAgent>(LifetimeManagers.SingletonTypeManager);
            Locator.RegisterType<Services.AutoScoring.Agents.AutoScoringAgent>(LifetimeManagers.SingletonTypeManager);

        }

        /// <summary>
        /// Builds the parser, filter and open-decision rule once, then registers a single
        /// configured deep-link service.
        /// </summary>
        private static void RegisterDeepLinkingService()
        {
            var parser = new DeepLinking.Services.DeepLinkParser();
            var uriFilter = new DeepLinking.Models.DeepLinkFilter();

            // Returns false only for DeepLinkType.Unknown. For example, a link parsed as Unknown
            // gives false, while any other type gives true.
            Func<DeepLinking.Models.DeepLink, bool> shouldOpenDeepLink = deepLink => deepLink.Type != DeepLinking.Models.DeepLinkType.Unknown;

            // UriFilter and ShouldOpenDeepLink are set through the object initializer, right after
            // the constructor runs and before the object is registered.
            var deepLinkService = new DeepLinking.Services.DeepLinkService(parser) {UriFilter = uriFilter, ShouldOpenDeepLink = shouldOpenDeepLink};

            // Registered as an instance with SingletonInstanceManager, so the object built above
            // is the one handed out.
            Locator.RegisterInstance<DeepLinking.Interfaces.IDeepLinkService>(deepLinkService, LifetimeManagers.SingletonInstanceManager);
        }

        /// <summary>
        /// Maps one implementation type to several interfaces. DeviceDataAggregator backs both the
        /// data provider and the sensor aggregator, and DeviceDataService backs the data service
        /// and the listener interfaces.
        /// </summary>
        private static void RegisterDeviceDataServices()
        {
            Locator.RegisterType<Device.Services.Managers.DeviceHardwareCoordinator>(LifetimeManagers.SingletonTypeManager);

            // The same concrete type is registered under two interfaces; each line is a separate
            // registration with its own lifetime manager.
            Locator.RegisterType<Device.Data.Interfaces.IDeviceDataProvider, Device.Data.Services.DeviceDataAggregator>(LifetimeManagers.SingletonTypeManager);
            Locator.RegisterType<Device.Data.Interfaces.ISensorDataAggregator, Device.Data.Services.DeviceDataAggregator>(LifetimeManagers.SingletonTypeManager);

            // DeviceDataService is registered against IDeviceDataService and against the location
            // and movement listener interfaces.
            Locator.RegisterType<Device.Data.Interfaces.IDeviceDataService, Device.Services.Services.DeviceDataService>(LifetimeManagers.SingletonTypeManager);
            Locator.RegisterType<Device.Services.Interfaces.IDeviceLocationListener, Device.Services.Services.DeviceDataService>(LifetimeManagers.SingletonTypeManager);
            Locator.RegisterType<Device.Services.Interfaces.IDeviceMovementListener, Device.Services.Services.DeviceDataService>(LifetimeManagers.SingletonTypeManager);
            Locator.RegisterType<Device.Services.Interfaces.IDeviceMovementListener, Device.Services.Services.DeviceDataService>(LifetimeManagers.SingletonTypeManager);
        }

        /// <summary>
        /// The records service is an in-memory implementation registered with SingletonTypeManager.
        /// </summary>
        private static void RegisterDataRecordingService()
        {
            Locator.RegisterType<DataRecording.Interfaces.IDataRecordsService, DataRecording.Services.TransientMemoryDataRecordsService>(LifetimeManagers.SingletonTypeManager);
        }

        /// <summary>
        /// Shared plumbing: JSON settings, the secure blob cache, app version and channel
        /// providers, location lookup, images, navigation and the data container.
        /// </summary>
        private static void RegisterCommonServices()
        {
            // TypeNameHandling.Auto makes Newtonsoft.Json write a $type entry whenever an object's
            // runtime type differs from its declared type. It also reads that entry back, which
            // keeps interface-typed and base-typed values intact across a round trip.
            var serializationSettings = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Auto };
            // Registered directly on Splat's mutable locator with a factory. The lambda returns
            // the captured settings object, so every resolve gets that same object.
            Splat.Locator.CurrentMutable.Register(() => serializationSettings, typeof(JsonSerializerSettings));

            // Akavache's secure cache is taken once here and reused for both registrations below.
            var secureStorageSource = Akavache.BlobCache.Secure;

            // The same secure cache object is registered under ISecureBlobCache and under
            // IBlobCache, so code that asks for the plain IBlobCache also gets the secure store.
            Locator.RegisterInstance<Akavache.ISecureBlobCache>(secureStorageSource, LifetimeManagers.SingletonInstanceManager);
            Locator.RegisterInstance<Akavache.IBlobCache>(secureStorageSource, LifetimeManagers.SingletonInstanceManager);
            // The interface namespace starts with Cylera while the implementation namespace starts
            // with CyleRa; these differ only in case and are two distinct namespaces.
            Locator.RegisterType<Cylera.Mobile.Services.Common.Providers.ISecureCacheProvider, CyleRa.Mobile.Services.AuthenticationServiceRefit.SecureCacheProvider>(LifetimeManagers.SingletonTypeManager);

            Locator.RegisterType<Common.IAppVersionService, Common.AppVersionService>(LifetimeManagers.SingletonTypeManager);
            Locator.RegisterType<Cylera.Mobile.Services.Common.Providers.IChannelIdProvider, Common.ChannelIdProvider>(LifetimeManagers.SingletonTypeManager);

            Locator.RegisterType<Mobile.GeoData.Service.ILocationLookupService, Mobile.GeoData.Service.LocationLookupService>(LifetimeManagers.SingletonTypeManager);

            Locator.RegisterType<Mobile.ImageService.IGolferImageService, PhotoRepository.GolferImageService>(LifetimeManagers.SingletonTypeManager);
            Locator.RegisterType<Compete.Services.Common.INavigationService, Compete.Services.Common.NavigationService>(LifetimeManagers.SingletonTypeManager);

            // The container is built with DataPolicy.Default and registered as a single instance.
            Locator.RegisterInstance<Services.DataContainer.Interfaces.IDataContainer>(new Services.DataContainer.Services.DataContainerService(Services.DataContainer.Interfaces.DataPolicy.Default), LifetimeManagers.SingletonInstanceManager);
        }

        /// <summary>
        /// Registers the authentication providers and services, plus a fixed settings object for
        /// the password-recovery screens.
        /// </summary>
        private static void RegisterAuthenticationModule()
        {
            // Holds the login, forgot-password and reset-password addresses and the title and
            // message texts for the success, error and validation states.
            var settings = new Cylera.Mobile.Services.Authentication.Models.PasswordRecoverySettings
            {
                LoginUrl = "https://www.golfsite.example/customer/login",
                ForgotPasswordUrl = "https://www.golfsite.example/account/forgot-password",
                ResetPasswordUrl = "https://www.golfsite.example/account/reset-password",
                TitleSuccessText = "Check Your Email",
                SuccessText = "You will receive an email with instructions shortly",
                TitleErrorText = "Error",
                GeneralErrorText = "An unknown error occurred",
                TitleValidationErrorText = "Invalid email address",
                ValidationErrorText = "Please enter a valid email address"
            };

            // No lifetime manager is passed here or for the cache provider below, so these two use
            // whatever default RegisterType applies.
            Locator.RegisterType<Cylera.Mobile.Services.Authentication.Providers.IAuthenticationApiProvider, CyleRa.Mobile.Services.AuthenticationServiceRefit.AuthenticationApiProvider>();
            // IAuthenticationService is backed by ScoringAuthenticationService, and
            // RegisterCoursePlayModule resolves it later.
            Locator.RegisterType<Cylera.Mobile.Services.AuthenticationService.IAuthenticationService, CoursePlay.ScoringAuthenticationService>(LifetimeManagers.SingletonTypeManager);
            Locator.RegisterType<Cylera.Mobile.Services.Authentication.Providers.IAuthenticationCacheProvider, CyleRa.Mobile.Services.AuthenticationServiceRefit.AuthenticationCacheProvider>();
            Locator.RegisterType<Cylera.Mobile.Services.Authentication.ViewModels.AccountValidationService, CyleRa.Mobile.Services.AuthenticationServiceRefit.AccountValidationApiErrorService>(LifetimeManagers.SingletonTypeManager);

            // The generic type is inferred from the argument, so the object is registered as
            // PasswordRecoverySettings itself, not under an interface.
            Locator.RegisterInstance(settings, LifetimeManagers.SingletonInstanceManager);

            Locator.RegisterType<Cylera.Mobile.Services.Authentication.Providers.IAccountCreationConfigurationProvider, Services.Authentication.Services.AccountCreationConfigurationProvider>(LifetimeManagers.SingletonTypeManager);
            Locator.RegisterType<Cylera.Mobile.Services.Common.Providers.ICyleRaEmailOptInAccessTokenProvider, Common.CyleRaAccountEmailOptInAccessTokenProvider>(LifetimeManagers.SingletonTypeManager);
            Locator.RegisterType<Cylera.Mobile.Services.AuthenticationService.IDefaultCountryService, Services.Authentication.Services.DefaultCountryService>(LifetimeManagers.SingletonTypeManager);

        }

        /// <summary>
        /// Builds one API setup object and one geo API builder, then registers each API object they
        /// expose under that property's declared type.
        /// </summary>
        private static void RegisterCyleRaApi()
        {
            // Every API below except the geo API comes from this one setup object, so all of them
            // are created from the same setup.
            var cyleRaApis = new CyleRaApi.CyleRaApiSetup();

            // Supplies only CyleRaGeoApiRefit; all the other APIs come from cyleRaApis.
            var cyleRaGeoApi = new CyleRaGeoApi.CyleRaGeoApiBuilder();
            #region CyleRa api track
            // No lifetime manager is passed, so each of these instances gets the default that
            // RegisterInstance applies.
            Locator.RegisterInstance(cyleRaApis.CyleRaAuthenticationAccountApi);
            Locator.RegisterInstance(cyleRaApis.CyleRaEmailOptInApi);
            Locator.RegisterInstance(cyleRaApis.CyleRaLocationLookupApi);
            
            Locator.RegisterInstance(cyleRaApis.SocialFriendshipApiProviderRefit);
            Locator.RegisterInstance(cyleRaApis.SocialReservationApiProviderRefit);
            Locator.RegisterInstance(cyleRaApis.SocialUserProfileApiProviderRefit);
            Locator.RegisterInstance(cyleRaApis.SocialPrivacySettingsApiProviderRefit);

            
            // This is the only registration that comes from the geo builder instead of the setup
            // object.
            Locator.RegisterInstance(cyleRaGeoApi.CyleRaGeoApiRefit);

            Locator.RegisterInstance(cyleRaApis.ActivityFeedServiceApi);

            Locator.RegisterInstance(cyleRaApis.CompeteFacilityProviderRefit);

            Locator.RegisterInstance(cyleRaApis.CustomerFriendsApi);
            Locator.RegisterInstance(cyleRaApis.CustomerProfileApi);
            Locator.RegisterInstance(cyleRaApis.GolfCoursesApi);
            Locator.RegisterInstance(cyleRaApis.PlayerRoundsApi);
            Locator.RegisterInstance(cyleRaApis.PlayerRoundStatsApi);
            Locator.RegisterInstance(cyleRaApis.CompetitionsApi);
            Locator.RegisterInstance(cyleRaApis.CompetitionDivisionsApi);
            Locator.RegisterInstance(cyleRaApis.CompetitionEntriesApi);
            Locator.RegisterInstance(cyleRaApis.CompetitionInvitesApi);
            Locator.RegisterInstance(cyleRaApis.CompetitionLeaderboardsApi);
            Locator.RegisterInstance(cyleRaApis.CompetitionScorecardsApi);
            Locator.RegisterInstance(cyleRaApis.InvitesRefitApi);
            Locator.RegisterInstance(cyleRaApis.SideGamesApi);
            Locator.RegisterInstance(cyleRaApis.ChallengesApi);
            Locator.RegisterInstance(cyleRaApis.GolfOutingsApi);
            Locator.RegisterInstance(cyleRaApis.HandicapSyncApi);
            Locator.RegisterInstance(cyleRaApis.WKWPoolsApi);

            Locator.RegisterInstance(cyleRaApis.GNNotificationsApi);

            Locator.RegisterInstance(cyleRaApis.AppSettingApiRefit);
            
            Locator.RegisterInstance(cyleRaApis.NotificationApiProviderRefit);

            Locator.RegisterInstance(cyleRaApis.LanreDorProductApiRefit);

            Locator.RegisterInstance(cyleRaApis.SubscriberKeyApi);
            Locator.RegisterInstance(cyleRaApis.CompeteNotificationApiRefit);
            #endregion
        }
        
        /// <summary>
        /// Maps the social provider interfaces to their Refit implementations, then registers the
        /// profile, invite, notification, search, friend-request, obscenity-filter, validation,
        /// photo and friend-suggestion services.
        /// </summary>
        private static void RegisterSocialModule()
        {
            // Registers the social provider interfaces against their Refit implementations, all
            // with SingletonTypeManager.
            Locator.RegisterType<Cylera.Social.Model.ISocialFriendshipApiProvider, Cylera.Social.Providers.Refit.SocialFriendshipApiProvider>(LifetimeManagers.SingletonTypeManager);
            Locator.RegisterType<Cylera.Social.Model.ISocialPrivacySettingsApiProvider, Cylera.Social.Providers.Refit.SocialPrivacySettingsApiProvider>(LifetimeManagers.SingletonTypeManager);
            Locator.RegisterType<Cylera.Social.Model.ISocialReservationApiProvider, Cylera.Social.Providers.Refit.SocialReservationApiProvider>(LifetimeManagers.SingletonTypeManager);
            Locator.RegisterType<Cylera.Social.Model.ISocialUserProfileApiProvider, Cylera.Social.Providers.Refit.SocialUserProfileApiProvider>(LifetimeManagers.SingletonTypeManager);
            
            // The interface and implementation come from namespaces that differ in letter case
            // (CyleRa versus Cylera), and both forms are used throughout this group.
            Locator.RegisterType<CyleRa.Social.ViewModels.ProfileScreen.ISocialGeneralProviderService, SocialService.SocialGeneralProviderService>(LifetimeManagers.SingletonTypeManager);
            Locator.RegisterType<Cylera.Social.Services.IGnUserProfileProvider, SocialService.GnUserProfileProvider>(LifetimeManagers.SingletonTypeManager);
            Locator.RegisterType<CyleRa.Social.Services.ISocialProfileService, Cylera.Social.Services.SocialProfileService>(LifetimeManagers.SingletonTypeManager);
            Locator.RegisterType<Cylera.Social.Services.IInvitePlayService, Cylera.Social.Services.InvitePlay.InvitePlayService>(LifetimeManagers.SingletonTypeManager);
            Locator.RegisterType<Cylera.Social.Services.INotificationService, Cylera.Social.Services.Notification.NotificationService>(LifetimeManagers.SingletonTypeManager);
            Locator.RegisterType<Cylera.Social.Services.ISocialSearchFriendService, Cylera.Social.Services.SocialSearchFriendService>(LifetimeManagers.SingletonTypeManager);
            Locator.RegisterType<Cylera.Social.Services.IFriendRequestService, Cylera.Social.Services.FriendRequestService>(LifetimeManagers.SingletonTypeManager);
            
            // The filter service and its word-list provider are registered as separate types.
            Locator.RegisterType<CyleRa.Social.Services.IObscenityFilterService, Cylera.Social.Services.ObscenityFilterService>(LifetimeManagers.SingletonTypeManager);
            Locator.RegisterType<Cylera.Social.Services.IObsceneWordListProvider, SocialService.ObsceneWordsProvider>(LifetimeManagers.SingletonTypeManager);
            
            Locator.RegisterType<CyleRa.Social.ViewModels.ProfileScreen.CustomerProfileValidationService, SocialService.CustomerProfileValidationApiErrorService>(LifetimeManagers.SingletonTypeManager);
            Locator.RegisterType<CyleRa.Social.ViewModels.ProfileScreen.SocialProfileValidationService, SocialService.SocialProfileValidationApiErrorService>(LifetimeManagers.SingletonTypeManager);

            // The repository is built immediately by its builder at registration time, not when
            // first requested, and is registered without a lifetime manager.
            Locator.RegisterInstance<CyleRa.Social.Media.IBitmapPhotoRepository>(PhotoRepository.AmazonS3RepositoryBuilder.CreateAmazonS3Repository());
            
            Locator.RegisterType<CyleRa.Social.ViewModels.FriendSuggestions.IFriendSuggestionsServiceProvider, SocialService.FriendSuggestionsServiceProvider>(LifetimeManagers.SingletonTypeManager);
        }

        /// <summary>
        /// The only registration group that resolves dependencies while registering. It builds the
        /// setup, cache and scoring objects by hand and registers each under two interfaces.
        /// </summary>
        private static void RegisterCoursePlayModule()
        {
            // These Get calls succeed only because RegisterCommonServices,
            // RegisterAuthenticationModule and RegisterGraphApi ran earlier in
            // RegisterCommonDependencies.
            var blobCache = Locator.Get<Akavache.IBlobCache>();
            var secureBlobCache = Locator.Get<Akavache.ISecureBlobCache>();
            var authenticationService = Locator.Get<Cylera.Mobile.Services.AuthenticationService.IAuthenticationService>();
            var imageService = Locator.Get<Mobile.ImageService.IGolferImageService>();
            var playerRoundsService = Locator.Get<Services.GraphApi.Interfaces.IPlayerRoundsService>();

            // Built by hand from the player-rounds service, which was resolved just above.
            var roundSetupService = new Services.CoursePlay.Services.CompeteRoundSetupService(playerRoundsService);
            
            // One object is registered under both IRoundSetupService and
            // ICompeteRoundSetupService, so either interface reaches the same instance.
            Locator.RegisterInstance<Services.ScoringEngine.Interfaces.IRoundSetupService>(roundSetupService, LifetimeManagers.SingletonInstanceManager);
            Locator.RegisterInstance<Services.CoursePlay.Interfaces.ICompeteRoundSetupService>(roundSetupService, LifetimeManagers.SingletonInstanceManager);

            // The scoring cache is built from the secure blob cache and the authentication
            // service, not from the plain IBlobCache.
            var roundScoringCache = new Services.CoursePlay.Services.CompeteRoundScoringCache(secureBlobCache, authenticationService);
            Locator.RegisterInstance<Services.ScoringEngine.Interfaces.IRoundScoringCache>(roundScoringCache, LifetimeManagers.SingletonInstanceManager);
            Locator.RegisterInstance<Services.CoursePlay.Interfaces.ICompeteRoundScoringCache>(roundScoringCache, LifetimeManagers.SingletonInstanceManager);
            // Registered as a type and then resolved on the next step, because the scoring service
            // constructor below needs an actual instance.
            Locator.RegisterType<Services.ScoringEngine.Interfaces.IRoundStartService, Services.ScoringEngine.Services.RoundStartService>(LifetimeManagers.SingletonTypeManager);

            // The competition and entry services resolved here were registered with
            // TransientTypeManager in RegisterGraphApi, while the scoring service built below is
            // registered as a single instance.
            var roundStartService = Locator.Get<Services.ScoringEngine.Interfaces.IRoundStartService>();
            var competitionsService = Locator.Get<Services.GraphApi.Interfaces.ICompetitionsService>();
            var competitionEntriesService = Locator.Get<Services.GraphApi.Interfaces.ICompetitionEntriesService>();
            var competitionScorecardsService = Locator.Get<Services.GraphApi.Interfaces.ICompetitionScorecardsService>();
            var deviceLocationManager = Locator.Get<Device.Services.Interfaces.IDeviceLocationManager>();
            
            // Constructor inputs are the cache, the round-start service, the player-rounds
            // service, the competition and entry services, and the device location manager.
            var roundScoringService = new Services.CoursePlay.Services.CompeteRoundScoringService(roundScoringCache, roundStartService, playerRoundsService, competitionsService, competitionEntriesService, deviceLocationManager);
            
            // As with setup and cache, the one scoring service object is registered under both the
            // scoring-engine interface and the compete interface.
            Locator.RegisterInstance<Services.ScoringEngine.Interfaces.IRoundScoringService>(roundScoringService, LifetimeManagers.SingletonInstanceManager);
            Locator.RegisterInstance<Services.CoursePlay.Interfaces.ICompeteRoundScoringService>(roundScoringService, LifetimeManagers.SingletonInstanceManager);
            
            // The game manager and round settings service are registered as types and are not
            // built here.
            Locator.RegisterType<Services.CoursePlay.Interfaces.IRoundGameManager, Services.CoursePlay.Services.CompeteRoundGameManager>(LifetimeManagers.SingletonTypeManager);
            
            Locator.RegisterType<Services.CoursePlay.Interfaces.IRoundSettingsService, Services.CoursePlay.Services.RoundSettingsService>(LifetimeManagers.SingletonTypeManager);

            // The course-play screens hand the round, golfer and competition to the next screen under text keys.
            Locator.RegisterInstance<CoursePlay.Services.ICoursePlayDataContainer>(new CoursePlay.Services.CoursePlayDataContainer(Services.DataContainer.Interfaces.DataPolicy.Default), LifetimeManagers.SingletonInstanceManager);
        }
        
        /// <summary>
        /// Maps the activity feed API provider and the feed service that uses it.
        /// </summary>
        private static void RegisterActivityFeedModule()
        {
            Locator.RegisterType<ActivityFeed.Client.IActivityFeedServiceApiProvider, ActivityFeed.Client.Refit.ActivityFeedServiceApiProvider>(LifetimeManagers.SingletonTypeManager);
            Locator.RegisterType<ActivityFeed.Client.IActivityFeedService, ActivityFeed.Client.ActivityFeedService>(LifetimeManagers.SingletonTypeManager);
        }
        
        /// <summary>
        /// Registers the review prompt, facility provider and competition setup, details and lookup
        /// services, all with SingletonTypeManager.
        /// </summary>
        private static void RegisterCompeteModule()
        {
            Locator.RegisterType<Services.ReviewApp.IReviewAppService, Services.ReviewApp.ReviewAppService>(LifetimeManagers.SingletonTypeManager);
            Locator.RegisterType<Services.Facilities.ProvidersRefit.Providers.ICompeteFacilityProvider, Services.Facilities.ProvidersRefit.Providers.CompeteFacilityProvider>(LifetimeManagers.SingletonTypeManager);
            Locator.RegisterType<Services.Competitions.Interfaces.ICompetitionSetupService, Services.Competitions.Services.CompetitionSetupService>(LifetimeManagers.SingletonTypeManager);
            Locator.RegisterType<Services.Competitions.Interfaces.ICompetitionDetailsService, Services.Competitions.Services.CompetitionDetailsService>(LifetimeManagers.SingletonTypeManager);
            Locator.RegisterType<Services.Competitions.Interfaces.ICompetitionLookupService, Services.Competitions.Services.CompetitionLookupService>(LifetimeManagers.SingletonTypeManager);
        }

        /// <summary>
        /// Most query services here are transient, but the friends, profile, courses,
        /// player-rounds, invitation and notification API services use SingletonTypeManager.
        /// </summary>
        private static void RegisterGraphApi()
        {
            Locator.RegisterType<Services.GraphApi.Interfaces.ICustomerFriendsService, Services.GraphApi.Services.CustomerFriendsService>(LifetimeManagers.SingletonTypeManager);
            Locator.RegisterType<Services.GraphApi.Interfaces.ICustomerProfileService, Services.GraphApi.Services.CustomerProfileService>(LifetimeManagers.SingletonTypeManager);
            Locator.RegisterType<Services.GraphApi.Interfaces.ICustomerProfileService, Services.SocialService.CompeteCustomerProfileService>(LifetimeManagers.SingletonTypeManager);
            Locator.RegisterType<Services.GraphApi.Interfaces.IGolfCoursesService, Services.GraphApi.Services.GolfCoursesService>(LifetimeManagers.SingletonTypeManager);
            Locator.RegisterType<Services.GraphApi.Interfaces.IPlayerRoundsService, Services.GraphApi.Services.PlayerRoundsService>(LifetimeManagers.SingletonTypeManager);
            // From here on, round stats, competition, invite, side-game, outing, handicap and
            // pools services use TransientTypeManager.
            Locator.RegisterType<Services.GraphApi.Interfaces.IPlayerRoundStatsService, Services.GraphApi.Services.PlayerRoundStatsService>(LifetimeManagers.TransientTypeManager);
            Locator.RegisterType<Services.GraphApi.Interfaces.ICompetitionsService, Services.GraphApi.Services.CompetitionsService>(LifetimeManagers.TransientTypeManager);
            Locator.RegisterType<Services.GraphApi.Interfaces.ICompetitionDivisionsService, Services.GraphApi.Services.CompetitionDivisionsService>(LifetimeManagers.TransientTypeManager);
            Locator.RegisterType<Services.GraphApi.Interfaces.ICompetitionEntriesService, Services.GraphApi.Services.CompetitionEntriesService>(LifetimeManagers.TransientTypeManager);
            Locator.RegisterType<Services.GraphApi.Interfaces.ICompetitionInvitesService, Services.GraphApi.Services.CompetitionInvitesService>(LifetimeManagers.TransientTypeManager);
            Locator.RegisterType<Services.GraphApi.Interfaces.ICompetitionLeaderboardsService, Services.GraphApi.Services.CompetitionLeaderboardsService>(LifetimeManagers.TransientTypeManager);
            Locator.RegisterType<Services.GraphApi.Interfaces.ICompetitionScorecardsService, Services.GraphApi.Services.CompetitionScorecardsService>(LifetimeManagers.TransientTypeManager);
            Locator.RegisterType<Services.GraphApi.Interfaces.IInvitesService, Services.GraphApi.Services.InvitesService>(LifetimeManagers.TransientTypeManager);
            Locator.RegisterType<Services.GraphApi.Interfaces.ISideGamesService, Services.GraphApi.Services.SideGamesService>(LifetimeManagers.TransientTypeManager);
            Locator.RegisterType<Services.GraphApi.Interfaces.ISideGameChallengesService, Services.GraphApi.Services.SideGameChallengesService>(LifetimeManagers.TransientTypeManager);
            Locator.RegisterType<Services.CoursePlay.Interfaces.IGolfOutingsService, Services.GraphApi.Services.GolfOutingsService>(LifetimeManagers.TransientTypeManager);
            Locator.RegisterType<Services.HandicapSync.IHandicapSyncService, Services.HandicapSync.HandicapSyncService>(LifetimeManagers.TransientTypeManager);
            Locator.RegisterType<Services.Pools.IWKWPoolsService, Services.Pools.WKWPoolsService>(LifetimeManagers.TransientTypeManager);
            // The invitation and compete notification services go back to SingletonTypeManager.
            Locator.RegisterType<Services.Invites.Interfaces.ICompeteInvitationService, Services.Invites.Services.CompeteInvitationService>(LifetimeManagers.SingletonTypeManager);
            Locator.RegisterType<Services.NotificationApi.ICompeteNotificationApiProvider, Services.NotificationApi.CompeteNotificationApiProvider>(LifetimeManagers.SingletonTypeManager);
        }
        
        /// <summary>
        /// IAchievementService is backed by MockedAchievementService.
        /// </summary>
        private static void RegisterAchievementModule()
        {
            Locator.RegisterType<Achievements.Interfaces.IAchievementService, Achievements.Services.MockedAchievementService>(LifetimeManagers.SingletonTypeManager);
        }
        
        /// <summary>
        /// The weather interface is mapped to a single implementation with SingletonTypeManager.
        /// </summary>
        private static void RegisterWeatherService()
        {
            Locator.RegisterType<Services.Weather.Interfaces.IWeatherService, Services.Weather.Services.OpenWeatherMapService>(LifetimeManagers.SingletonTypeManager);
        }

        /// <summary>
        /// Maps IPushService to PushService with SingletonTypeManager.
        /// </summary>
        private static void RegisterPushServices()
        {
            Locator.RegisterType<Services.NotificationsService.IPushService, Services.NotificationsService.PushService>(LifetimeManagers.SingletonTypeManager);
        }

        /// <summary>
        /// Registers the general provider, the Refit API provider and the notification service for
        /// the notification module.
        /// </summary>
        private static void RegisterNotificationModule()
        {
            Locator.RegisterType<Cylera.Mobile.Notification.Model.Service.INotificationGeneralProvider, Services.NotificationGeneralProvider>(LifetimeManagers.SingletonTypeManager);
            Locator.RegisterType<Cylera.Mobile.Notification.Model.Service.INotificationApiProvider, Cylera.Mobile.Notification.Service.Refit.NotificationApiProvider>(LifetimeManagers.SingletonTypeManager);
            Locator.RegisterType<Cylera.Mobile.Notification.Model.Service.INotificationService, Cylera.Mobile.Notification.ViewModel.Service.NotificationService>(LifetimeManagers.SingletonTypeManager);
        }

        /// <summary>
        /// Registers the subscription product API provider and the subscription service built on
        /// it.
        /// </summary>
        private static void RegisterLanreDorSubscriptions()
        {
            Locator.RegisterType<Services.Subscriptions.ProvidersRefit.Providers.ILanreDorProductApiProvider, Services.Subscriptions.ProvidersRefit.Providers.LanreDorProductApiProvider>(LifetimeManagers.SingletonTypeManager);
            Locator.RegisterType<Services.Subscriptions.Services.ICompeteLanreDorSubscriptionService, Services.Subscriptions.Services.CompeteLanreDorSubscriptionService>(LifetimeManagers.SingletonTypeManager);
        }

        /// <summary>
        /// The app setting service registered here is the one LoadAppSettingsData resolves in the
        /// finishing step.
        /// </summary>
        private static void RegisterAppSettingsServices()
        {
            Locator.RegisterType<Services.AppSettings.Providers.IAppSettingApiProvider, Services.AppSettings.Providers.AppSettingApiProvider>(LifetimeManagers.SingletonTypeManager);
            Locator.RegisterType<Services.AppSettings.IAppSettingService, Services.AppSettings.AppSettingService>(LifetimeManagers.SingletonTypeManager);
        }
        
        /// <summary>
        /// The force-upgrade version provider is implemented by a type in the Droid.Services
        /// namespace.
        /// </summary>
        private static void RegisterForceUpgradeService()
        {
            Locator.RegisterType<Cylera.Mobile.Force.Upgrade.Business.Services.IAppVersionServiceProvider, Droid.Services.ForceUpgrade.AppVersionServiceProvider>(LifetimeManagers.SingletonTypeManager);
        }

        /// <summary>
        /// Maps the subscriber key provider and subscriber key manager to this app's
        /// implementations.
        /// </summary>
        private static void RegisterMarketingCloud()
        {
            Locator.RegisterType<Mobile.Salesforce.Providers.ICustomerSubscriberKeyProvider, Services.MarketingCloud.CyleRaSubscriberKeyProvider>(LifetimeManagers.SingletonTypeManager);
            Locator.RegisterType<Mobile.Salesforce.Services.SubscriberKeyManager, Services.MarketingCloud.CyleRaSubscriberKeyManager>(LifetimeManagers.SingletonTypeManager);
        }
        
        /// <summary>
        /// Maps IWatchAppService to WatchAppService with SingletonTypeManager.
        /// </summary>
        private static void RegisterWatchService()
        {
            Locator.RegisterType<WatchApp.Core.Interfaces.IWatchAppService, WatchApp.Core.Services.WatchAppService>(LifetimeManagers.SingletonTypeManager);
        }

        #endregion

        #region Dependency configuration

        /// <summary>
        /// Resolves all instances and sets any dependant property requissites
        /// </summary>
        private static void ConfigureCoreServices()
        {
            //Core Services
            Alerts.Util.AlertUtil.Presenter = Locator.Get<Alerts.Interfaces.IAlertPresenter>();
        }

        /// <summary>
        /// Resolves the hardware coordinator registered in RegisterDeviceDataServices and sets its
        /// usage level.
        /// </summary>
        private static void ConfigureDeviceDataServices()
        {
            //Device Services
            var deviceHardwareCoordinator = Locator.Get<Device.Services.Managers.DeviceHardwareCoordinator>();
            // HardwareUsageType.Default is applied once here, during the finishing step.
            deviceHardwareCoordinator.SetUsageLevel(Device.Services.Managers.HardwareUsageType.Default);
        }

        /// <summary>
        /// Because this is async void, FinalizeRegistrations returns once the first await is
        /// reached. The competition defaults keep their earlier values until the settings read
        /// completes, and the caller cannot wait for that.
        /// </summary>
        private static async void LoadAppSettingsData()
        {
            var appSettingService = Locator.Get<Services.AppSettings.IAppSettingService>();
            // The pattern match fails for null or any other type, so when no AppSettingData comes
            // back, none of the static values below change.
            if(await appSettingService.GetAppSettingDataAsync() is Services.AppSettings.Model.AppSettingData appSettingData)
            {
                // The span setting comes from CompetitionDefaultLongHours and the short span comes
                // from CompetitionMinLongHours; both stay in hours.
                Services.Competitions.Util.CompetitionDefaults.CompetitionSpanHours = appSettingData.CompetitionDefaultLongHours;
                Services.Competitions.Util.CompetitionDefaults.CompetitionShortSpanHours = appSettingData.CompetitionMinLongHours;
                // The two cutoffs arrive in hours and are stored in minutes. For example,
                // EntryCutHours = 2 gives EntryCutoffMinutes = 120, and SubmitFollowHours = 24
                // gives 1440.
                Services.Competitions.Util.CompetitionDefaults.EntryCutoffMinutes = appSettingData.EntryCutHours * 60;
                Services.Competitions.Util.CompetitionDefaults.SubmitCutoffMinutes = appSettingData.SubmitFollowHours * 60;
                Services.Competitions.Util.CompetitionDefaults.MinimumGolferCapacity = appSettingData.MinCompetitionGolferCount;
                Services.Competitions.Util.CompetitionDefaults.MaximumGolferCapacity = appSettingData.MaxCompetitionGolferCount;

                // These write static fields of CompetitionUtil, so every later reader sees the
                // downloaded course image and nearby distance.
                Competitions.Util.CompetitionUtil.DefaulCourseImage = appSettingData.DefaulCourseImage;
                Competitions.Util.CompetitionUtil.NearbyDistanceMiles = appSettingData.NearbyDistanceInMiles;
            }
        }
        
        #endregion

        #region Finalize Registrations

        /// <summary>
        ///     Meant to be a clean up function for registering/configuring dependencies
        /// </summary>
        private static void FinalizeRegistrations()
        {
            // Runs first so the alert presenter and hardware usage level are set before the
            // settings read starts.
            ConfigureCoreServices();
            ConfigureDeviceDataServices();

            // Called without await because the method is async void, so FinalizeRegistrations
            // finishes before the settings arrive.
            LoadAppSettingsData();
        }
        #endregion
    }
}
