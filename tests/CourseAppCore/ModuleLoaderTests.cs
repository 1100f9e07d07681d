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
            // ServiceLocator keeps the first locator a process installs, which may be the results
            // tests' own: hand it the provider the loader registered.
            Tests.TeetimesResult.TestServices.Register(Locator.Get<ITeetimesGeneralProvider>());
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
    }
}
