using System;
using System.Net.Http;
using CyleRa.ActivityFeed.Client.Refit;
using CyleRa.Compete.Services.AppSettings.Refit;
using CyleRa.Compete.Services.CyleRaAPI;
using CyleRa.Compete.Services.Facilities.ProvidersRefit.Refit;
using CyleRa.Compete.Services.GraphApi.Refit;
using CyleRa.Compete.Services.MarketingCloud;
using CyleRa.Compete.Services.NotificationApi;
using CyleRa.Compete.Services.Subscriptions.ProvidersRefit.Refit;
using CyleRa.Compete.Util;
using CyleRa.Mobile.GeoData.Service;
using CyleRa.Mobile.Services.AuthenticationServiceRefit;
using CyleRa.Notifications.Api.Refit;
using Cylera.Mobile.Notification.Service.Refit;
using Cylera.Social.Providers.Refit;
using Newtonsoft.Json;
using Refit;
using RefitInternalGenerated;

namespace CyleRa.Compete.CyleRaApi
{
    /// <summary>
    /// Builds the Refit clients of the CyleRa APIs the app calls. All main-host clients share one
    /// handler chain: the customer token, the developer-mode network log, then the platform's HTTP
    /// handler (ReportingUtil). The activity feed has its own host and credentials and no token.
    /// </summary>
    public class CyleRaApiSetup
    {
        public static string BaseUrl { get; set; } = "https://api.booking.example";

        public static string ActivityFeedBaseUrl { get; set; } = "https://activity.example/api/v1";

        public static string NotificationsBaseUrl { get; set; } = "https://notifications.example";

        public static int DefaultTimeoutSeconds { get; set; } = 30;

        private readonly HttpClient httpClient;
        private readonly HttpClient activityFeedHttpClient;
        private readonly HttpClient notificationsHttpClient;
        private readonly RefitSettings refitSettings;

        public CyleRaApiSetup()
        {
            refitSettings = new RefitSettings(new NewtonsoftJsonContentSerializer(new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                Converters = { new Services.GraphApi.Util.InviteJsonConverter(), new Services.GraphApi.Util.LeaderBoardEntryJsonConverter() }
            }));

            var platformHandler = ReportingUtil.GetPlatformMessageHandler();
            var loggingHandler = new CompeteLoggingMessageHandler(platformHandler);
            TokenMessageHandler = new CompeteTokenMessageHandler(loggingHandler);

            httpClient = CreateHttpClient(TokenMessageHandler, BaseUrl);
            notificationsHttpClient = CreateHttpClient(TokenMessageHandler, NotificationsBaseUrl);

            activityFeedHttpClient = CreateHttpClient(loggingHandler, ActivityFeedBaseUrl);
            activityFeedHttpClient.DefaultRequestHeaders.Add("Username", "<ACTIVITY_FEED_USERNAME>");
            activityFeedHttpClient.DefaultRequestHeaders.Add("Password", "<ACTIVITY_FEED_PASSWORD>");
        }

        public CompeteTokenMessageHandler TokenMessageHandler { get; }

        /// <summary>
        /// The clients share the handler chain, so disposing one leaves the others usable.
        /// </summary>
        protected static HttpClient CreateHttpClient(HttpMessageHandler handler, string baseUrl)
        {
            return new HttpClient(handler, disposeHandler: false)
            {
                BaseAddress = new Uri(baseUrl),
                Timeout = TimeSpan.FromSeconds(DefaultTimeoutSeconds)
            };
        }

        protected T For<T>() => RestService.For<T>(httpClient, refitSettings);

        public ICyleRaAuthenticationApiRefit CyleRaAuthenticationAccountApi => For<ICyleRaAuthenticationApiRefit>();
        public ICyleRaEmailOptInApiRefit CyleRaEmailOptInApi => For<ICyleRaEmailOptInApiRefit>();
        public ICyleRaLocationLookupApi CyleRaLocationLookupApi => For<ICyleRaLocationLookupApi>();

        public ISocialFriendshipApiProviderRefit SocialFriendshipApiProviderRefit => For<ISocialFriendshipApiProviderRefit>();
        public ISocialReservationApiProviderRefit SocialReservationApiProviderRefit => For<ISocialReservationApiProviderRefit>();
        public ISocialUserProfileApiProviderRefit SocialUserProfileApiProviderRefit => For<ISocialUserProfileApiProviderRefit>();
        public ISocialPrivacySettingsApiProviderRefit SocialPrivacySettingsApiProviderRefit => For<ISocialPrivacySettingsApiProviderRefit>();

        public IActivityFeedServiceRefit ActivityFeedServiceApi => RestService.For<IActivityFeedServiceRefit>(activityFeedHttpClient, refitSettings);

        public ICompeteFacilityProviderRefit CompeteFacilityProviderRefit => For<ICompeteFacilityProviderRefit>();

        public ICustomerFriendsApi CustomerFriendsApi => For<ICustomerFriendsApi>();
        public ICustomerProfileApi CustomerProfileApi => For<ICustomerProfileApi>();
        public IGolfCoursesApi GolfCoursesApi => For<IGolfCoursesApi>();
        public IPlayerRoundsApi PlayerRoundsApi => For<IPlayerRoundsApi>();
        public IPlayerRoundStatsApi PlayerRoundStatsApi => For<IPlayerRoundStatsApi>();
        public ICompetitionsApi CompetitionsApi => For<ICompetitionsApi>();
        public ICompetitionDivisionsApi CompetitionDivisionsApi => For<ICompetitionDivisionsApi>();
        public ICompetitionEntriesApi CompetitionEntriesApi => For<ICompetitionEntriesApi>();
        public ICompetitionInvitesApi CompetitionInvitesApi => For<ICompetitionInvitesApi>();
        public ICompetitionLeaderboardsApi CompetitionLeaderboardsApi => For<ICompetitionLeaderboardsApi>();
        public ICompetitionScorecardsApi CompetitionScorecardsApi => For<ICompetitionScorecardsApi>();
        public IInvitesRefitApi InvitesRefitApi => For<IInvitesRefitApi>();
        public ISideGamesApi SideGamesApi => For<ISideGamesApi>();
        public ISideGameChallengesApi ChallengesApi => For<ISideGameChallengesApi>();
        public IGolfOutingsApi GolfOutingsApi => For<IGolfOutingsApi>();
        public IHandicapSyncApi HandicapSyncApi => For<IHandicapSyncApi>();
        public IWKWPoolsApi WKWPoolsApi => For<IWKWPoolsApi>();

        public IGNNotificationsAPI GNNotificationsApi => RestService.For<IGNNotificationsAPI>(notificationsHttpClient, refitSettings);

        public IAppSettingApiRefit AppSettingApiRefit => For<IAppSettingApiRefit>();

        public INotificationApiProviderRefit NotificationApiProviderRefit => For<INotificationApiProviderRefit>();

        public ILanreDorProductApiRefit LanreDorProductApiRefit => For<ILanreDorProductApiRefit>();

        public ICyleRaSubscriberKeyApi SubscriberKeyApi => For<ICyleRaSubscriberKeyApi>();

        public ICompeteNotificationApiRefit CompeteNotificationApiRefit => For<ICompeteNotificationApiRefit>();
    }
}
