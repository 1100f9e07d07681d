using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Cylera.Mobile.Notification.Model.Service;
using Cylera.Mobile.Notification.Service.Refit;
using Cylera.Mobile.Notification.ViewModel.Notification;
using Cylera.Notifications.Model;
using CyleRa.Mobile.Services.MessageHandler.Refit;
using Xunit;
using NotificationService = Cylera.Mobile.Notification.ViewModel.Service.NotificationService;

namespace Tests.SharedServices
{
    public class NotificationTests
    {
        class App : INotificationGeneralProvider
        {
            public string AppName => "compete";
            public string GetUserImageUrl(string avatar) => "https://img.test/" + avatar;
            public Task<string> GetCachedValueForKeyAsync(string key) => Task.FromResult<string>(null);
            public Task SetCachedValueForKeyAsync(string key, string content, TimeSpan? expirationTime = null) => Task.CompletedTask;
            public Task InvalidateCachedValueForKeyAsync(string key) => Task.CompletedTask;
        }

        /// <summary>
        /// The app's token handler as the API builders chain it; the token comes from sign-in.
        /// </summary>
        class TokenHandler : BaseGnTokenMessageHandler
        {
            public Queue<string> Tokens = new Queue<string>(new[] { "tok-1" });
            public int Renewals;

            public TokenHandler(HttpMessageHandler inner) : base(inner) { }
            protected override Task<string> FetchGuestApiTokenAsync(string guestEmail) => Task.FromResult("guest");
            protected override Task<string> FetchUserApiTokenAsync() { Renewals++; return Task.FromResult(Tokens.Dequeue()); }
            protected override Task<bool> IsUserAuthenticatedAsync() => Task.FromResult(true);
        }

        class Screen : INotificationViewManager, INotificationDataManager
        {
            public readonly TaskCompletionSource<bool> Loaded = new TaskCompletionSource<bool>();
            public IList<BaseNotificationItem> Items { get; set; }
            public INotificationDataManager DataManager => this;
            public string Count;
            public void IsBusy(bool busy) { if (!busy) Loaded.TrySetResult(true); }
            public void ShowMessage(string title, string message) => Loaded.TrySetException(new Exception(message));
            public void InvokeActionOnMainThread(Action action) => action();
            public void OnNotificationClicked(CustomerNotificationResponse response) { }
            public void RefreshItems() { }
            public void DeleteElementsAtPositions(List<int> positions) { }
            public void ShowMoreOptions(IList<NotificationOption> options) { }
            public void RefreshCount(string countFormatted, CustomerNotificationCountResponse response) => Count = countFormatted;
        }

        const string Feed = "[{\"Id\":\"5b0d6b39-1f4e-4a57-9a55-5d0b7f3c6a11\",\"ActivityId\":\"act-1\",\"NotificationType\":\"FriendRequest\",\"Time\":\"2024-05-01T10:00:00Z\","
            + "\"IsRead\":false,\"Data\":{\"Sender\":{\"FirstName\":\"Jane\",\"LastName\":\"Doe\",\"Avatar\":\"jd.png\"}}},"
            + "{\"Id\":\"6c1e7c4a-2a5f-4b68-8b66-6e1c8a4d7b22\",\"ActivityId\":\"act-2\",\"NotificationType\":\"Newsletter\",\"Time\":\"2024-04-01T10:00:00Z\",\"IsRead\":true,\"DefaultDescription\":\"News\"}]";

        [Fact]
        public async Task NotificationFeed_ShowsItemsAndMarksATappedOneRead()
        {
            var stub = new ApiStub()
                .On("GET /compete/unseen-unread-count", "{\"UnSeen\":12}")
                .On("GET /compete/feed", Feed)
                .On("POST /compete/mark-all-seen", "")
                .On("POST /compete/mark-read", "");
            var tokens = new TokenHandler(stub);
            var service = new NotificationService(new NotificationApiProvider(stub.Client<INotificationApiProviderRefit>(tokens), new App()));
            var screen = new Screen();
            var viewModel = new NotificationViewModel(screen, service, new App());

            viewModel.Refresh();
            await screen.Loaded.Task.WaitAsync(TimeSpan.FromSeconds(5));

            Assert.Equal("10+", screen.Count);
            var friendRequest = Assert.IsType<FriendRequestNotificationItem>(screen.Items.OfType<NotificationItem>().First());
            Assert.Equal("https://img.test/jd.png", friendRequest.ImageUrl);
            Assert.Equal("JD", friendRequest.Initials);
            Assert.Equal("News", screen.Items.OfType<NotificationItem>().Last().Message);
            Assert.Contains("limit=15", stub.Last("GET /compete/feed").Request.RequestUri.Query);
            Assert.Equal("tok-1", stub.Last("GET /compete/feed").Request.Headers.GetValues("CustomerToken").Single());

            await service.MarkReadNotificationSetByIdsAsync(new Cylera.Mobile.Notification.Model.Contract.NotificationMarkerRequest { NotificationActivityIds = new List<string> { "act-1" } });
            Assert.Contains("act-1", stub.Last("POST /compete/mark-read").Body);
            Assert.Equal(1, tokens.Renewals);
        }

        [Fact]
        public async Task RevokedToken_IsRenewedOnceAndTheCallRetried()
        {
            var stub = new ApiStub()
                .On("GET /compete/unseen-unread-count", "{}", HttpStatusCode.Unauthorized)
                .On("GET /compete/unseen-unread-count", "{\"UnSeen\":3}");
            var tokens = new TokenHandler(stub) { Tokens = new Queue<string>(new[] { "old", "new" }) };
            var provider = new NotificationApiProvider(stub.Client<INotificationApiProviderRefit>(tokens), new App());

            var count = await provider.GetNotificationCountAsync();

            Assert.Equal(3, count.Result.UnSeen);
            Assert.Equal(new[] { "old", "new" }, stub.Requests.Select(r => r.Request.Headers.GetValues("CustomerToken").Single()));
        }
    }
}
