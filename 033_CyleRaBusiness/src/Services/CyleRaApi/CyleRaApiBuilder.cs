using System;
using System.Net;
using System.Net.Http;
using CyleRa.Mobile.Services.AuthenticationServiceRefit;
using Refit;
using Cylera.Mobile.TeetimesResult.TeetimesApiProvider.Refit;
using Cylera.Mobile.TeetimesResult.FacilityApiProvider.Refit;
using Cylera.Mobile.TeetimesResult.IxraNexApiProvider.Refit;
using System.Collections.Generic;
using Cylera.Mobile.Services.Common;
using CyleRa.Mobile.Service.TeeTimeRateTag;
using CyleRa.Checkout.Service.Refit;
using Cylera.Mobile.Services.Common.MessageHandler;
using Newtonsoft.Json;
using CyleRa.Mobile.Services.MessageHandler.Refit;
using Newtonsoft.Json.Serialization;
using CyleRa.CoursePlay.Service.Refit;
using Cylera.Social.Providers.Refit;
using CyleRa.ActivityFeed.Client.Refit;
using Cylera.Smart.Play.Providers.Refit.Refit;
using CyleRa.Checkout.Model.Order;
using System.Linq;
using CyleRa.Business.CyleraApi;
using CyleRa.Business.Service;
using CyleRa.Business.ViewModels.CourseFavorites;
using CyleRa.CoursePlay.Service;
using CyleRa.CoursePlay.Service.Refit.Account;
using CyleRa.Mobile.Rewards.API;
using CyleRa.SmartPlay.WebApi.Interfaces.WelveVel;
using CyleRa.Model;
using System.Globalization;
using CyleRa.Business.CheckoutFlow;
using CyleRa.Business.Membership.Service;
using CyleRa.Business.Services.CourseAppsApi;
using CyleRa.Business.Services.CoursePlay;
using CyleRa.Business.Authentication.Services;
using CyleRa.Business.Services.CyleraAPI;

namespace CyleRa.Business.Services.CyleRaApi
{
    /// <summary>
    /// Generates configures and provides all APIs for CyleRa
    /// </summary>
    public class CyleRaApiBuilder
    {
        /// <summary>
        /// Backing field for gnMessageHandler. 
        /// <para>
        /// Ensures singleton global instance of gnMessageHandler. Otherwise, handler delegates are never disposed of
        /// </para>
        /// </summary>
        private HttpMessageHandler gnMessageHandler;
        /// <summary>
        /// Returns the stored handler, or creates it through GetMessageHandler, whose base version
        /// stores it, so every client built here shares one BaseGnMessageHandler.
        /// </summary>
        public HttpMessageHandler GnMessageHandler
        {
            get { return gnMessageHandler ?? GetMessageHandler(); }
        }

        /// <summary>
        /// Set as a side effect of GetCyleRaMessageHandler during construction; it wraps the
        /// shared GnMessageHandler.
        /// </summary>
        public GnTokenMessageHandler GnTokenMessageHandler { get; protected set; }

        /// <summary>
        /// Builds the serializer settings for the Refit proxies. With no listener given, serializer
        /// errors are logged through ExceptionService. Nulls are left out of payloads by default,
        /// and OrderItemResultJsonConverter is always registered.
        /// </summary>
        public static RefitSettings GetRefitSettings(EventHandler<ErrorEventArgs> errorListener = null,
                                                     TypeNameHandling typeNameHandling = TypeNameHandling.None,
                                                     NullValueHandling nullValueHandling = NullValueHandling.Ignore)
        {
            errorListener = errorListener ?? ((sender, e) => ExceptionService.LogException(e?.ErrorContext?.Error, nameof(CyleRaApiBuilder), nameof(GetRefitSettings)));

            var refitSettings = new RefitSettings(new NewtonsoftJsonContentSerializer(new JsonSerializerSettings
                {
                    TypeNameHandling = typeNameHandling,
                    NullValueHandling = nullValueHandling,
                    Error = errorListener,
                    Converters = new List<JsonConverter>
                    {
                        new OrderItemResultJsonConverter()
                    }
                }));
            return refitSettings;
        }

        /// <summary>
        /// disposeHandler is false so that disposing one client leaves the shared handler chain
        /// usable by the other clients.
        /// </summary>
        public static HttpClient GetCyleRaHttpClient(HttpMessageHandler messageHandler, string baseUrl = "https://api.booking.example")
        {
            var httpClient = new HttpClient(handler: messageHandler, disposeHandler: false)
            {
                BaseAddress = new Uri(baseUrl)
            };
            return httpClient;
        }

        /// <summary>
        /// Setup specialized message handler for API
        /// </summary>
        public virtual HttpMessageHandler GetMessageHandler()
        {
            // Created at most once per builder. DecompressionMethods.None means this handler does
            // no automatic response decompression.
            gnMessageHandler = gnMessageHandler ?? new BaseGnMessageHandler(decompressionMethods: DecompressionMethods.None);
            return gnMessageHandler;
        }

        /// <summary>
        /// Note: This message handler is only instantiated in the constructor of this class. Because of that, TYPICALLY only 1 instance of this class should exist at one time.
        /// Because of that, we generally expect this property to only be accessed once by the GpsAPI constructor and it's not instantiated in a lazy fashion.
        /// We need a reference to message handler in GPS API to do course-specific authentication logic.
        /// 
        /// It can be accessed from other areas of the app and this property exposes our scoring signature message handler for that purpose, but if we do this it's critical that we not 
        ///     needlessly create new instances of that message handler.
        /// </summary>
        public ScoringSignatureMessageHandler ScoringSignatureMessageHandler { get; private set; }

        /// <summary>
        /// The culture values are written in when they go into JSON or a URL.
        /// </summary>
        public static CultureInfo GlobalCultureInfo { get; set; } = CultureInfo.InvariantCulture;

        /// <summary>
        /// Default settings: no type names in JSON, and null properties omitted.
        /// </summary>
        public CyleRaApiBuilder() : this(GetRefitSettings(null, TypeNameHandling.None, NullValueHandling.Ignore))
        {
        }

        HttpClient _httpClient;
        HttpClient _httpClientCritical;
        HttpClient _httpClientIxraNex;
        HttpClient _httpClientGpsScoreStaticData;
        HttpClient _httpClientScoring;
        HttpClient _httpClientActivityFeed;
        HttpClient _smartPlayHttpClient;

        RefitSettings _refitSettings;
        /// <summary>
        /// Null properties are sent here, and there is no converter or error listener; only
        /// ScoringFriendApi uses these settings.
        /// </summary>
        RefitSettings _includeNullRefitSettings;

        /// <summary>
        /// When setting this value, we need to be extremely careful not to create multiple instances of network-capacity managing message handlers.
        /// The safest way to to set this to null so getters use singleton messagehandler, the only option if used from this class (for thread safety.)
        /// </summary>
        public CyleRaApiBuilder(RefitSettings refitSettings, HttpClient httpClient = null)
        {
            _refitSettings = refitSettings;
            _includeNullRefitSettings = new RefitSettings(new NewtonsoftJsonContentSerializer(new JsonSerializerSettings
                {
                    TypeNameHandling = TypeNameHandling.None,
                    NullValueHandling = NullValueHandling.Include,
                    Error = null
                }));

            // Chain: NetworkStatusHandler, then CyleRaMessageHandler for the global headers,
            // then GnTokenMessageHandler, then the shared GnMessageHandler. This call also sets
            // GnTokenMessageHandler.
            var gnHandler = GetCyleRaMessageHandler();

            // An injected client replaces only the main client; the critical client is still built
            // on the same token chain.
            _httpClient = httpClient ?? GetCyleRaHttpClient(gnHandler);
            _httpClientCritical = _httpClientCritical ?? GetCyleRaHttpClient(gnHandler);

            // Network-status check over the shared handler, without the token and global-header
            // handlers; the review, GPS, scoring and activity feed clients use it.
            HttpMessageHandler messageHandler = GetStandardMessageHandler();
            _httpClientIxraNex = _httpClientIxraNex ?? new HttpClient(handler: messageHandler, disposeHandler: false) { BaseAddress = new Uri("https://reviews-cdn.example") };

            _httpClientGpsScoreStaticData = new HttpClient(messageHandler) { BaseAddress = new Uri("https://course-gps.example") };

            // Kept in ScoringSignatureMessageHandler so the GPS API can reuse this one instance
            // for course-specific authentication.
            var scoringHandler = new ScoringSignatureMessageHandler(messageHandler);
            ScoringSignatureMessageHandler = scoringHandler;
            _httpClientScoring = new HttpClient(scoringHandler) { BaseAddress = new Uri("https://scoring.example/v1.1/") };                                        // NOTE: We don't want to pass GnMessagehandler here. That message handler adds auth token headers. This API supports it own authorization.

            _httpClientActivityFeed = GetActivityFeedHttpClient(messageHandler);

            // Builds its own network-status wrapper, but it sits over the same shared
            // GnMessageHandler.
            _smartPlayHttpClient = GetSmartPlayHttpClient();

            // Must run after every client above exists, and before any of them sends a request.
            SetHttpClientTimeouts();
        }

        /// <summary>
        /// Sends the SmartPlay credentials as default headers under the same header names the
        /// global credential headers use. This client is not in SetHttpClientTimeouts, so it keeps
        /// HttpClient's default of 100 seconds.
        /// </summary>
        protected HttpClient GetSmartPlayHttpClient()
        {
            var httpClient = new HttpClient(GetStandardMessageHandler())
            {
                BaseAddress = new Uri(WelveVelConstant.BaseUrl),
                DefaultRequestHeaders = 
                {
                    { GnHttpHeaderConstant.GnApiUserNameHeader, WelveVelConstant.AuthCredentialsUser },
                    { GnHttpHeaderConstant.GnApiPasswordHeader,  WelveVelConstant.AuthCredentialsPass}
                }
            };

            return httpClient;
        }

        /// <summary>
        /// This client's credentials travel as default headers, because it does not pass through
        /// CyleRaMessageHandler.
        /// </summary>
        protected HttpClient GetActivityFeedHttpClient(HttpMessageHandler messageHandler)
        {
            var httpClient = new HttpClient(messageHandler) { BaseAddress = new Uri("https://activity.example/api/v1") };

            var username = "<ACTIVITY_FEED_USERNAME>";
            var password = "<ACTIVITY_FEED_PASSWORD>";

            httpClient.DefaultRequestHeaders.Add("Username", username);
            httpClient.DefaultRequestHeaders.Add("Password", password);

            return httpClient;
        }

        /// <summary>
        /// These are read only in SetHttpClientTimeouts, which runs in the constructor. Changing
        /// them affects only builders created afterwards.
        /// </summary>
        public static int DefaultTimeoutSeconds { get; set; } = 30;
        public static int CriticalTimeoutSeconds { get; set; } = 120;

        protected void SetHttpClientTimeouts()
        {
            // We should default to shorter timeouts for the most part...
            var timeout = TimeSpan.FromSeconds(DefaultTimeoutSeconds);
            // An injected client must not have sent a request yet, since HttpClient refuses
            // Timeout changes after its first request.
            _httpClient.Timeout = timeout;
            _httpClientIxraNex.Timeout = timeout;
            _httpClientGpsScoreStaticData.Timeout = timeout;
            _httpClientScoring.Timeout = timeout;
            _httpClientActivityFeed.Timeout = timeout;

            // Except for really critical calls:
            _httpClientCritical.Timeout = TimeSpan.FromSeconds(CriticalTimeoutSeconds);
        }

        /// <summary>
        /// Each call creates a new token handler and replaces GnTokenMessageHandler, so it should
        /// run once per builder.
        /// </summary>
        protected HttpMessageHandler GetCyleRaMessageHandler()
        {
            this.GnTokenMessageHandler = new GnTokenMessageHandler(GnMessageHandler);
            return GetNetworkStatusMessageHandler(new CyleRaMessageHandler(this.GnTokenMessageHandler));
        }

        protected HttpMessageHandler GetStandardMessageHandler()
        {
            return GetNetworkStatusMessageHandler(GnMessageHandler);
        }

        protected HttpMessageHandler GetNetworkStatusMessageHandler(HttpMessageHandler messageHandler)
        {
            // The network status provider is resolved from Locator once, when the handler is
            // created, not per request.
            return new NetworkStatusHandler(messageHandler) { NetworkStatusProvider = Locator.Get<INetworkStatusProvider>() };
        }

        /// <summary>
        /// Each property read creates a new Refit proxy with RestService.For. The proxies share
        /// this builder's HttpClient instances, so callers can cache or re-read them.
        /// </summary>
        public IMobileCyleRaApi CyleRaApi => RestService.For<IMobileCyleRaApi>(_httpClient, _refitSettings);

        public ICyleRaRateTagApi CyleRaRateTagApi => RestService.For<ICyleRaRateTagApi>(_httpClient, _refitSettings);

        public ICyleRaAuthenticationApiRefit CyleRaAuthenticationAccountApi => RestService.For<ICyleRaAuthenticationApiRefit>(_httpClient, _refitSettings);

        public CyleRa.Mobile.GeoData.Service.ICyleRaLocationLookupApi CyleRaLocationLookupApi => RestService.For<CyleRa.Mobile.GeoData.Service.ICyleRaLocationLookupApi>(_httpClient, _refitSettings);

        public ICyleRaTeetimeApiRefit CyleRaTeetimeResultApi => RestService.For<ICyleRaTeetimeApiRefit>(_httpClient, _refitSettings);
        
        public ICyleRaFacilityDetailsApiRefit CyleRaFacilitytApi => RestService.For<ICyleRaFacilityDetailsApiRefit>(_httpClient, _refitSettings);

        public IIxranexRefit IxraNexApi => RestService.For<IIxranexRefit>(_httpClientIxraNex, _refitSettings);

        public CyleRa.Checkout.Service.Api.ICyleRaFacilityApi CyleRaFacilityApi => RefitApiProxy<CyleRa.Checkout.Service.Api.ICyleRaFacilityApi, ICyleRaFacilityApiRefit>.For(_httpClient, _refitSettings);

        public CyleRa.Checkout.Service.Api.ICyleRaPaymentApi CyleRaPaymentApi => RefitApiProxy<CyleRa.Checkout.Service.Api.ICyleRaPaymentApi, ICyleRaPaymentApiRefit>.For(_httpClient, _refitSettings);

        public CyleRa.Checkout.Service.Api.ICyleRaCustomerOptInApi CyleRaOptinApi => RefitApiProxy<CyleRa.Checkout.Service.Api.ICyleRaCustomerOptInApi, ICyleRaCustomerOptInApiRefit>.For(_httpClient, _refitSettings);

        /// <summary>
        /// Uses the critical client, whose timeout defaults to 120 seconds instead of 30.
        /// </summary>
        public CyleRa.Checkout.Service.Api.ICyleRaInvoiceApi CyleRaInvoiceApi => RefitApiProxy<CyleRa.Checkout.Service.Api.ICyleRaInvoiceApi, ICyleRaInvoiceApiRefit>.For(_httpClientCritical, _refitSettings);

        public CyleRa.Checkout.Service.Api.ICyleRaProductApi CyleRaProductApi => RefitApiProxy<CyleRa.Checkout.Service.Api.ICyleRaProductApi, ICyleRaProductApiRefit>.For(_httpClient, _refitSettings);

        public CyleRa.Checkout.Service.Api.ICyleRaReservationConfirmationApi CyleRaReservationConfirmationApi => RefitApiProxy<CyleRa.Checkout.Service.Api.ICyleRaReservationConfirmationApi, ICyleRaReservationConfirmationApiRefit>.For(_httpClientCritical, _refitSettings);

        public ICyleRaFavoriteFacilityApi CyleRaCourseFavoriteApi => RestService.For<ICyleRaFavoriteFacilityApiRefit>(_httpClient, _refitSettings);

        public CyleRa.CoursePlay.CourseSearch.Service.ICourseInfoScoreService CourseInfoScoreService => RestService.For<ICourseInfoScoreServiceRefitCyleRa>(_httpClientGpsScoreStaticData, _refitSettings);

        public CyleRa.CoursePlay.HoleGps.Service.ICourseHoleGpsService CourseHoleGpsService => RestService.For<ICourseHoleGpsServiceRefitCyleRa>(_httpClientGpsScoreStaticData, _refitSettings);

        public IUserAccountGpsServiceRefit UserAccountGpsService => RestService.For<IUserAccountGpsServiceRefit>(_httpClientScoring, _refitSettings);

        /// <summary>
        /// Null properties are sent explicitly here, unlike every other proxy.
        /// </summary>
        public CyleRa.CoursePlay.Service.ScoringFriend.IScoringFriendApi ScoringFriendApi => RestService.For<IScoringFriendApiRefit>(_httpClientScoring, _includeNullRefitSettings);

        public CyleRa.CoursePlay.Service.IScoringRoundApi ScoringRoundApi => RestService.For<IScoringRoundApiRefit>(_httpClientScoring, _refitSettings);

        public IDataAnalysisApi DataAnalysisApi => RestService.For<IDataAnalysisApiRefit>(_httpClientScoring, _refitSettings);

        public CyleRa.Mobile.Rewards.API.ICyleRaRewardsApi CyleRaRewardsApi => RestService.For<ICyleRaRewardsApi>(_httpClient, _refitSettings);

        public ISocialFriendshipApiProviderRefit SocialFriendshipApiProviderRefit => RestService.For<ISocialFriendshipApiProviderRefit>(_httpClient, _refitSettings);

        public ISocialPrivacySettingsApiProviderRefit SocialPrivacySettingsApiProviderRefit => RestService.For<ISocialPrivacySettingsApiProviderRefit>(_httpClient, _refitSettings);

        public ISocialReservationApiProviderRefit SocialReservationApiProviderRefit => RestService.For<ISocialReservationApiProviderRefit>(_httpClient, _refitSettings);

        public ISocialUserProfileApiProviderRefit SocialUserProfileApiProviderRefit => RestService.For<ISocialUserProfileApiProviderRefit>(_httpClient, _refitSettings);

        public CyleRa.ActivityFeed.Client.Refit.IActivityFeedServiceRefit ActivityFeedServiceApi => RestService.For<IActivityFeedServiceRefit>(_httpClientActivityFeed, _refitSettings);

        public ISmartPlayMenuProviderRefit SmartPlayMenuProviderRefit => RestService.For<ISmartPlayMenuProviderRefit>(_httpClient, _refitSettings);
        public ISmartPlayFacilityProviderRefit SmartPlayFacilityProviderRefit => RestService.For<ISmartPlayFacilityProviderRefit>(_httpClient, _refitSettings);
        public ISmartPlayOrderProviderRefit SmartPlayOrderProviderRefit => RestService.For<ISmartPlayOrderProviderRefit>(_httpClient, _refitSettings);
        public ISmartPlayCheckInProviderRefit SmartPlayCheckInProviderRefit => RestService.For<ISmartPlayCheckInProviderRefit>(_httpClient, _refitSettings);

        /// <summary>
        /// Uses the SmartPlay client, with its own base address and credential headers; the other
        /// SmartPlay providers above use the main client.
        /// </summary>
        public IWelveVel WelveVelRefit => RestService.For<IWelveVel>(_smartPlayHttpClient, _refitSettings);

        public ICyleRaEmailOptInApiRefit CyleRaEmailOptInApi => RestService.For<ICyleRaEmailOptInApiRefit>(_httpClient, _refitSettings);

        public CyleRa.Checkout.Service.Api.ICyleRaCustomerOptInStatusApi CyleRaOptInStatusApi => RefitApiProxy<CyleRa.Checkout.Service.Api.ICyleRaCustomerOptInStatusApi, ICyleRaCustomerOptInStatusApiRefit>.For(_httpClient, _refitSettings);

        public CyleRa.Checkout.Service.Api.ICyleRaCustomerOptInCreateApi CyleRaOptInCreateApi => RefitApiProxy<CyleRa.Checkout.Service.Api.ICyleRaCustomerOptInCreateApi, ICyleRaCustomerOptInCreateApiRefit>.For(_httpClient, _refitSettings);

        public CyleRa.CoursePlay.CourseSearch.Service.ICourseAppsScoringService CourseAppsScoringService => RefitApiProxy<CyleRa.CoursePlay.CourseSearch.Service.ICourseAppsScoringService, ICourseAppsScoringServiceRefit>.For(_httpClient, _refitSettings);

        public CyleRa.CoursePlay.Service.CourseHoleLookup.HoleGps.Service.ICourseHoleGpsServiceCourseApp CourseHoleGpsServiceCourseApp => RefitApiProxy<CyleRa.CoursePlay.Service.CourseHoleLookup.HoleGps.Service.ICourseHoleGpsServiceCourseApp, ICourseHoleGpsServiceCourseAppRefit>.For(_httpClient, _refitSettings);

        public IInterstitialApiRefit InterstitialApi => RestService.For<IInterstitialApiRefit>(_httpClient, _refitSettings);

        public ICharityConfigProviderRefit CharityConfigProviderRefit => RestService.For<ICharityConfigProviderRefit>(_httpClient, _refitSettings);

        public ICyleraTrackingProviderRefit TrackingProviderRefit => RestService.For<ICyleraTrackingProviderRefit>(_httpClient, _refitSettings);

        public ICourseAppsApiRefit CourseAppsRefit => RestService.For<ICourseAppsApiRefit>(_httpClient, _refitSettings);

        public INotificationsApiRefit NotificationsRefit => RestService.For<INotificationsApiRefit>(_httpClient, _refitSettings);

        public ITeeTimesApiRefit TeeTimesApiRefit => RestService.For<ITeeTimesApiRefit>(_httpClient, _refitSettings);

        public IAuthenticationCourseAppApiRefit AuthenticationCourseAppApiRefit => RestService.For<IAuthenticationCourseAppApiRefit>(_httpClient, _refitSettings);

        public IMembershipsApiRefit MembershipsApiRefit => RestService.For<IMembershipsApiRefit>(_httpClient, _refitSettings);

        public IGiftCertificatesApiRefit GiftCertificatesApiRefit => RestService.For<IGiftCertificatesApiRefit>(_httpClient, _refitSettings);

        public IFeaturedProductsApiRefit FeaturedProductsApiRefit => RestService.For<IFeaturedProductsApiRefit>(_httpClient, _refitSettings);

        public IPartnerBookingApiRefit PartnerBookingApiRefit => RestService.For<IPartnerBookingApiRefit>(_httpClient, _refitSettings);

        /// <summary>
        /// Uses the critical client, like the other invoice API.
        /// </summary>
        public CyleRa.Checkout.Service.Api.ICourseAppsInvoiceApi TeeTimesInvoiceApiRefit => RefitApiProxy<CyleRa.Checkout.Service.Api.ICourseAppsInvoiceApi, ICourseAppsInvoiceApiRefit>.For(_httpClientCritical, _refitSettings);
    }
}
