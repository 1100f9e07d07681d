using System;
using System.IO;
using System.Reactive.Linq;
using Akavache;
using Android.App;
using CyleRa.Business;
using CyleRa.Business.Geofence;
using CyleRa.Business.Inbox;
using CyleRa.Model;
using CyleRa.Business.Services.CourseAppsApi;
using CyleRa.Business.Services.DeepLinks;
using CyleRa.Droid.Inbox;
using CyleRa.Droid.Inbox.Fragments.Details;
using Cylera.Mobile.Services.Authentication.Models;
using Cylera.Mobile.Services.AuthenticationService;
using Host;
using Moq;
using Tests.CourseAppScreens;
using Tests.CourseAppAccount;
using Tests.SmartPlay;
using Xunit;

namespace Tests.CourseAppInbox
{
    /// <summary>
    /// A signed-in golfer's inbox fetches the messages as it opens, and a message tapped opens its details.
    /// </summary>
    [Collection("CompeteLocator")]
    public class InboxMessageTests
    {
        [Fact]
        public void TheInboxFetchesTheMessagesAsItOpensAndATappedMessageOpensItsDetails()
        {
            var appService = (IInAppNotificationsService)null;
            try
            {
                AccountScreensTests.StartToTheMainScreen();
                appService = Locator.Get<IInAppNotificationsService>();
                var http = new Backend();
                http.Answer("GET", $"/applications/{CyleraConfigConstant.ApplicationId}/notifications/inapp",
                    @"{""Items"":[{""Id"":1,""Title"":""Twilight rates"",""Message"":""Play after 4pm"",""SentDateTime"":""2026-12-01T08:00:00"",""CreatedDate"":""2026-12-01T08:00:00""}],""Pagination"":{""Offset"":0,""Limit"":20,""Total"":1}}");
                var auth = new Mock<IAuthenticationService>();
                auth.Setup(a => a.IsAuthenticated()).ReturnsAsync(true);
                auth.Setup(a => a.GetUserProfileAsync(It.IsAny<bool>())).ReturnsAsync(new UserProfile { EmailAddress = "golfer@example.com" });
                Locator.RegisterInstance<IInAppNotificationsService>(new InAppNotificationsService(
                    new InAppNotificationCache(new InMemoryBlobCache(), Locator.Get<IOnPropertyLocationChecker>()), auth.Object, ScreensConfig.Api<INotificationsApiRefit>(http)));

                Locator.Get<IDeepLinkService>().TryOpenDeepLink("https://www.cylera.example/inbox/promotions");
                Assert.Contains("TextView #inAppSubjectTextView \"Twilight rates\"", AccountScreensTests.WaitFor("\"Twilight rates\""));
                AppHost.Execute("tap inAppSubjectTextView");

                var inbox = Assert.IsType<InboxActivity>(ActivityThread.CurrentActivity);
                Assert.IsType<InAppNotificationDetailsFragment>(inbox.SupportFragmentManager.FindFragmentById(inbox.FragmentContainerId));
            }
            finally
            {
                ActivityThread.Stop();
                if (appService != null)
                    Locator.RegisterInstance(appService);
            }
        }
    }
}
