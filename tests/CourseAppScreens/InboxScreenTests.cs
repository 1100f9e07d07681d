using System;
using System.Linq;
using System.Threading.Tasks;
using Akavache;
using Cylera.Mobile.Services.Authentication.Models;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Business.Geofence;
using CyleRa.Business.Inbox;
using CyleRa.Business.Inbox.ViewManagers;
using CyleRa.Business.Inbox.ViewModels;
using CyleRa.Business.Inbox.ViewModels.Cache;
using CyleRa.Business.Services.CourseAppsApi;
using Moq;
using Tests.SmartPlay;
using Xunit;

namespace Tests.CourseAppScreens
{
    public class InboxScreenTests
    {
        const string Page = @"{""Items"":[{""Id"":1,""Title"":""Twilight rates"",""Message"":""Play after 4pm""},{""Id"":2,""Title"":""Course closed"",""Message"":""Aeration today""}],
            ""Pagination"":{""Offset"":0,""Limit"":20,""Total"":2}}";

        [Fact]
        public async Task Inbox_DownloadsTheListAndReadingOneLowersTheUnreadCount()
        {
            ScreensConfig.Ensure();
            var http = new Backend();
            http.Answer("GET", "/applications/7/notifications/inapp", Page);
            http.Answer("PUT", "/applications/7/notifications/2/read", "{}");
            var auth = new Mock<IAuthenticationService>();
            auth.Setup(a => a.IsAuthenticated()).ReturnsAsync(true);
            auth.Setup(a => a.GetUserProfileAsync(It.IsAny<bool>())).ReturnsAsync(new UserProfile { EmailAddress = "golfer@example.com" });
            var checker = new OnPropertyLocationChecker();
            var service = new InAppNotificationsService(new InAppNotificationCache(new InMemoryBlobCache(), checker), auth.Object,
                ScreensConfig.Api<INotificationsApiRefit>(http));

            var tab = new Mock<IInboxTabViewManager<InAppNotificationViewModel>>();
            tab.Setup(v => v.InvokeActionOnUiThread(It.IsAny<Action>())).Callback<Action>(a => a());
            var screen = new NotificationsViewModel(tab.Object, service, checker);
            var listed = new TaskCompletionSource<bool>();
            screen.Notifications.CollectionChanged += (s, e) => { if (screen.Notifications.Count == 2) listed.TrySetResult(true); };

            await screen.ForceRefreshAsync();
            await listed.Task.WaitAsync(TimeSpan.FromSeconds(10));
            Assert.Equal(new[] { "Twilight rates", "Course closed" }, screen.Notifications.Select(n => n.SubjectLine));
            Assert.Contains(http.Requests, r => r.Path.EndsWith("/inapp") && r.Query.Contains("email=golfer%40example.com"));

            var inbox = new InboxViewModel(service, auth.Object);
            Assert.Equal(2, await inbox.TotalUnreadNotifications());
            await service.MarkNotificationAsReadAsync(2, NotificationZoneType.Notification);
            Assert.Equal(1, await inbox.TotalUnreadNotifications());
            Assert.Contains(http.Requests, r => r.Method == "PUT" && r.Path == "/applications/7/notifications/2/read");
        }
    }
}
