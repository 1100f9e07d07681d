using System;
using System.Collections.Generic;
using System.Net.Http;
using Android.App;
using CyleRa.Business;
using CyleRa.Business.Services.DeepLinks;
using CyleRa.Droid;
using CyleRa.Droid.Reviews;
using Cylera.Mobile.IxraNex.Api;
using Cylera.Mobile.TeetimesResult.FacilityApiProvider.Refit;
using Cylera.Mobile.TeetimesResult.IxraNexApiProvider.Refit;
using Cylera.Mobile.TeetimesResult.Providers;
using Cylera.Mobile.Services.Authentication.Models;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Mobile.Services.Common.Models;
using Host;
using Moq;
using Refit;
using Tests.TeetimesResult;
using Xunit;

namespace Tests.CourseAppSearch
{
    /// <summary>
    /// A facility's tee times in the running course app lead to its course details, and those to
    /// the write-review screen, which loads the review page for the signed-in golfer.
    /// </summary>
    [Collection("CompeteLocator")]
    public class FacilityDetailsTests
    {
        [Fact]
        public void TheFacilityOpensItsCourseDetailsAndTheirWriteReviewButtonOpensTheReviewScreen()
        {
            var authService = (IAuthenticationService)null;
            try
            {
                Tests.CourseAppAccount.AccountScreensTests.StartToTheMainScreen();
                authService = Locator.Get<IAuthenticationService>();
                // The golfer's own address has an account, so only a token asked with force is given.
                var auth = new Mock<IAuthenticationService>();
                auth.Setup(a => a.IsAuthenticated()).ReturnsAsync(true);
                auth.Setup(a => a.GetUserProfileAsync(It.IsAny<bool>())).ReturnsAsync(new UserProfile { EmailAddress = "golfer@example.com" });
                auth.Setup(a => a.GetGuestTokenAsync("golfer@example.com", true)).ReturnsAsync(new HttpQueryResponse<ApiToken>(new ApiToken { Value = "t1" }));
                Locator.RegisterInstance(auth.Object);
                var api = new ApiHandler(new Dictionary<string, string>
                {
                    ["/rest/channel/5/facilities/42"] = @"{""ID"":42,""Name"":""Pine Hills"",""Address"":{""City"":""Orlando""},""RatingSummary"":{""Value"":{""ProductReviewID"":9}},
                        ""CourseStatistics"":{""Value"":{""Par"":72,""Holes"":18}}}",
                    ["/rest/channel/5/facilities/42/reviews"] = @"{""ProductReviewID"":9,""Reviews"":[]}",
                    ["/facilities/42"] = @"{""Courses"":[]}"
                });
                var settings = new RefitSettings(new NewtonsoftJsonContentSerializer());
                Locator.RegisterInstance<IFacilityApiProvider>(new FacilityApiProvider(
                    RestService.For<ICyleRaFacilityDetailsApiRefit>(new HttpClient(api) { BaseAddress = new Uri("http://localhost") }, settings), new TestChannel()));
                Locator.RegisterInstance<ICourseDetailsApiProvider>(new IxraNexApiProvider(
                    RestService.For<IIxranexRefit>(new HttpClient(api) { BaseAddress = new Uri("http://localhost") }, settings)));
                Locator.Get<IDeepLinkService>().TryOpenDeepLink("https://www.cylera.example/tee-times/facility/42-pine-hills/search");
                ActivityThread.RunUntilIdle();
                Assert.IsType<FacilityTeetimesDetailsActivity>(ActivityThread.CurrentActivity);

                AppHost.Execute("tap course_action");
                Assert.IsType<CourseDetailsActivity>(ActivityThread.CurrentActivity);
                Tests.CourseAppAccount.AccountScreensTests.WaitFor("TextView #par \"72\"");
                // The first row is the gallery; the course row after it holds the button.
                AppHost.Execute("tap write_reviews_button 2");

                Assert.IsType<WriteReviewActivity>(ActivityThread.CurrentActivity);
                Assert.Contains("WebView #reviewsWebView \"https://teebooking.example/customer-token/login?returnUrl=%2Fcourses%2F42%2Fwrite-review%2F9%2Fgn_android\"",
                    Tests.CourseAppAccount.AccountScreensTests.WaitFor("#reviewsWebView \"https"));
            }
            finally
            {
                ActivityThread.Stop();
                if (authService != null)
                    Locator.RegisterInstance(authService);
            }
        }
    }
}
