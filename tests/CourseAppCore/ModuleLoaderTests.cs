using System;
using System.Collections.Generic;
using System.Net.Http;
using CyleRa.Checkout.Service.Api;
using CyleRa.Checkout.Service.Refit;
using Refit;
using CyleRa.Model;
using Microsoft.Extensions.Configuration;
using CyleRa.Business;
using CyleRa.Business.Common;
using CyleRa.Business.Services.CoursePlay;
using IAnalyticsService = CyleRa.Business.Service.IAnalyticsService;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Mobile.Services.Common.MessageHandler;
using Cylera.Mobile.TeetimesResult.Models;
using Cylera.Mobile.TeetimesResult.Providers;
using Cylera.Mobile.TeetimesResult.ViewModels;
using CyleRa.Business.DeepLinks.Models.Queries;
using CyleRa.Business.Services.CyleRaApi;
using CyleRa.Business.Services.DeepLinks;
using CyleRa.Business.Services.DeepLinks.ViewModel;
using CyleRa.Business.Services.Features;
using CyleRa.Mobile.Models.DataContracts;
using CyleRa.Mobile.Rewards.API;
using CyleRa.Mobile.Rewards.Service;
using CyleRa.Mobile.Rewards.ViewManagers;
using CyleRa.Mobile.Rewards.ViewModels;
using Cylera.Mobile.Services.Authentication.Models;
using Cylera.Mobile.TeetimesResult.Providers;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Moq;
using Xunit;

namespace Tests.CourseAppCore
{
    // The loader fills the process-wide locators that other tests set up their own way, so these
    // run alone, after the others.
    [CollectionDefinition(nameof(ModuleLoaderTests), DisableParallelization = true)]
    public class ModuleLoaderCollection
    {
    }

    [Collection(nameof(ModuleLoaderTests))]
    public class ModuleLoaderTests
    {
        // The app's modules load once per process, as the Application class runs them once.
        static readonly Mock<IAnalyticsService> Analytics = new Mock<IAnalyticsService>();
        static readonly Lazy<Exception> Start = new Lazy<Exception>(LoadAsTheAppDoes);

        static Exception LoadAsTheAppDoes()
        {
            // The platform services 043's Application class registers before and after the loader.
            Exception failure = null;
            CyleRaAppConfig.Configuration = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string>
            {
                ["applicationId"] = "12",
                ["channelId"] = "7",
                ["baseApiUrl"] = "https://api.teetimes.example",
                ["featuresConstant:tabs:0:title"] = "Tee Times",
                ["featuresConstant:tabs:0:featureType"] = "Search",
            }).Build();
            Locator.RegisterInstance(Mock.Of<INetworkStatusProvider>(n => n.IsInternetConnected() == true));
            Locator.RegisterInstance(Mock.Of<IAlertService>());
            Locator.RegisterInstance(Mock.Of<IPlatformService>());
            Locator.RegisterInstance(Mock.Of<IDeviceInfoService>());
            ModuleLoader.OnModuleLoadSuccess = () => Locator.IsReady = true;
            ModuleLoader.OnModuleLoadFail = e => failure = e;
            ModuleLoader.LoadAll(() => Locator.RegisterInstance(Analytics.Object));
            return failure;
        }

        [Fact]
        public void LoadAllRunsEveryModuleAndTheLocatorIsReady()
        {
            Assert.Null(Start.Value);
            Assert.True(Locator.IsReady);
            Assert.IsType<ScoringAuthenticationService>(Locator.Get<IAuthenticationService>());
        }

        [Fact]
        public void FeaturedSummaryReportsOnePmpImpressionOnItsFirstAppearance()
        {
            Assert.Null(Start.Value);
            var results = new SearchResultViewModel(Mock.Of<IResultViewManager>());
            var featured = new ItemSummaryResult("42", null) { CourseName = "Pine Hills", IsFeatured = true, Index = 0 };

            // The results list calls this each time the row is bound on screen.
            results.OnItemAppearedOnScreen(featured, false);
            results.OnItemAppearedOnScreen(featured, false);

            Analytics.Verify(a => a.OnEvent("pmpImpression", "PMP", "PMP Impression", "Pine Hills | 42"), Times.Once);
            Analytics.Verify(a => a.OnEvent("standardImpression", It.IsAny<string>(), It.IsAny<string>(), It.IsAny<string>()), Times.Never);
        }

        [Fact]
        public void CheckoutClientsLeaveTheSharedSettingsAsTheyWere()
        {
            var settings = new RefitSettings();

            RefitApiProxy<ICyleRaFacilityApi, ICyleRaFacilityApiRefit>.For(
                new HttpClient { BaseAddress = new Uri("https://api.teetimes.example") }, settings);

            Assert.False(settings.AllowUnmatchedRouteParameters);
        }

        class RewardsBackend : HttpMessageHandler
        {
            public string Asked;

            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                Asked = Uri.UnescapeDataString(request.RequestUri.AbsolutePath);
                var today = DateTime.Today.ToString("yyyy-MM-dd");
                return Task.FromResult(new HttpResponseMessage(HttpStatusCode.OK)
                {
                    Content = new StringContent("{\"RewardsPoints\":300,\"PointsToNextReward\":200,\"Rewards\":[" +
                        "{\"RewardCode\":\"A\",\"ExpirationDate\":\"" + today + "\"},{\"RewardCode\":\"B\",\"WasUsed\":true,\"ExpirationDate\":\"" + today + "\"}," +
                        "{\"RewardCode\":\"C\",\"ExpirationDate\":\"2001-01-01\"},{\"RewardCode\":\"D\"}]}", Encoding.UTF8, "application/json")
                });
            }
        }

        [Fact]
        public void RewardsDashboardShowsTheSignedInGolfersPointsAndTheRewardsStillToUse()
        {
            Assert.Null(Start.Value);
            var backend = new RewardsBackend();
            // The rewards API the loader registered, answered here instead of by the server.
            Locator.RegisterInstance(RestService.For<ICyleRaRewardsApi>(new HttpClient(backend) { BaseAddress = new Uri("https://api.teetimes.example") }, CyleRaApiBuilder.GetRefitSettings()));
            var auth = new Mock<IAuthenticationService>();
            auth.Setup(a => a.IsAuthenticated()).ReturnsAsync(true);
            auth.Setup(a => a.GetUserProfileAsync()).ReturnsAsync(new UserProfile { EmailAddress = "golfer@example.com" });
            var screen = new Mock<IRewardsDashboardViewManager>();
            var done = new ManualResetEventSlim();
            screen.Setup(v => v.IsBusy(false)).Callback(done.Set);
            var dashboard = new RewardsDashboardViewModel(screen.Object, auth.Object, Locator.Get<IRewardsService>());

            dashboard.Initialize();
            dashboard.ReloadDashboard();

            Assert.True(done.Wait(5000));
            Assert.Equal("/rest/customers/golfer@example.com/rewards/profile", backend.Asked);
            screen.Verify(v => v.OnRewardsProfileReceived(It.IsAny<RewardsProfile>()));
            screen.Verify(v => v.OnError(It.IsAny<Exception>()), Times.Never);
            Assert.Equal(0.6f, dashboard.RewardsProgress, 3);
            Assert.Equal(new[] { "A" }, System.Linq.Enumerable.Select(dashboard.RewardsAvailable, r => r.RewardCode));
        }

        [Fact]
        public void CheckInLinkAsksASignedOutGolferToLogInThenOpensTheReservation()
        {
            Assert.Null(Start.Value);
            var screen = new Mock<IDeepLinkViewManager>();
            var opened = new ManualResetEventSlim();
            Action afterLogin = null;
            screen.Setup(v => v.ExecuteActionOnUiThread(It.IsAny<Action>())).Callback<Action>(a => a());
            screen.Setup(v => v.ShowLogInViewBeforeAction(It.IsAny<Action>())).Callback<Action>(a => { afterLogin = a; opened.Set(); });
            var services = Mock.Of<IDeepLinkServiceProvider>(p => p.DeepLinkService == Locator.Get<IDeepLinkService>()
                && p.AuthenticationService == Locator.Get<IAuthenticationService>() && p.FeatureService == Locator.Get<IFeatureService>()
                && p.FiltersProvider == Locator.Get<ITeetimesFiltersProvider>());
            var links = new DeepLinkViewModel(screen.Object, services);
            links.Initialize();

            Assert.True(Locator.Get<IDeepLinkService>().TryOpenDeepLink("https://www.cylera.example/smart-play/pay-check-in/4521/98765", out _));
            Assert.True(opened.Wait(5000));
            links.Dispose();
            screen.Verify(v => v.ShowPayCheckInReservation(It.IsAny<SmartPlayPayCheckInQuery>()), Times.Never);
            afterLogin();

            screen.Verify(v => v.ShowPayCheckInReservation(It.Is<SmartPlayPayCheckInQuery>(q => q.FacilityID == 4521 && q.ReservationID == 98765)));
        }
    }
}
