using System;
using System.Collections.Generic;
using CyleRa.Model;
using Microsoft.Extensions.Configuration;
using CyleRa.Business;
using CyleRa.Business.Common;
using IAnalyticsService = CyleRa.Business.Service.IAnalyticsService;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Mobile.Services.Common.MessageHandler;
using Cylera.Mobile.TeetimesResult.Models;
using Cylera.Mobile.TeetimesResult.Providers;
using Cylera.Mobile.TeetimesResult.ViewModels;
using CyleRa.Business.DeepLinks.Models.Queries;
using CyleRa.Business.Services.DeepLinks;
using CyleRa.Business.Services.DeepLinks.ViewModel;
using CyleRa.Business.Services.Features;
using CyleRa.Mobile.Models.DataContracts;
using System.Threading;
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
