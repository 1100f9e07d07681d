using System;
using System.Linq;
using System.Threading.Tasks;
using Akavache;
using CyleRa.Business.Common.Pagination;
using CyleRa.Business.Geofence;
using CyleRa.Business.Inbox;
using CyleRa.Business.Inbox.ViewManagers;
using CyleRa.Business.Inbox.ViewModels;
using CyleRa.Business.Inbox.ViewModels.Cache;
using CyleRa.Business.Services.CourseAppsAPI.ApiModels.Notifications;
using CyleRa.CoursePlay.Notifications;
using Moq;
using Xunit;

namespace Tests.CourseAppCore
{
    public class InboxTests
    {
        static Notification Item(int id, Recipients recipients = Recipients.AllAppUsers, bool? read = null)
            => new Notification { Id = id, Recipients = recipients, IsRead = read };

        [Fact]
        public async Task UnreadBadge_CountsOnPropertyNoticesOnlyOnTheCourse_AndDropsReadOnes()
        {
            var checker = new OnPropertyLocationChecker();
            var cache = new InAppNotificationCache(new InMemoryBlobCache(), checker);
            var zone = NotificationZoneType.Promotion;
            var first = new PagedItems<Notification>
            {
                Items = new[] { Item(1), Item(2, read: true), Item(3, Recipients.OnPropertyUsers) },
                Pagination = new Pagination { Total = 21 }
            };
            await cache.InsertAsync(new NotificationCachePage { Zone = zone, Offset = 0, Limit = 20 }, first);
            await cache.InsertAsync(new NotificationCachePage { Zone = zone, Offset = 20, Limit = 20 },
                new PagedItems<Notification> { Items = new[] { Item(21) }, Pagination = new Pagination { Total = 21 } });

            var awayFromCourse = await cache.UnreadCountAsync(zone);
            checker.SetIsOnCourse(true);
            var onCourse = await cache.UnreadCountAsync(zone);
            await cache.InsertOnPropertyShowedAsync(new[] { 3 }, zone);
            checker.SetIsOnCourse(false);
            await cache.MarkNotificationAsRead(21, zone);
            var page = await cache.GetAllAsync(new NotificationCachePage { Zone = zone, Offset = 1, Limit = 20 });

            Assert.Equal(2, awayFromCourse);
            Assert.Equal(3, onCourse);
            Assert.Equal(2, await cache.UnreadCountAsync(zone));
            Assert.Equal(0, await cache.UnreadCountAsync(NotificationZoneType.Notification));
            Assert.Equal(new[] { 2, 3, 21 }, System.Linq.Enumerable.Select(page.Items, n => n.Id));
            Assert.Equal(21, page.Pagination.Total);
            Assert.True((await cache.GetAsync(21, zone)).IsRead);
        }

        [Fact]
        public async Task LoadMore_AfterAnUpdateReload_AppendsTheNextBlockOnly()
        {
            var zone = NotificationZoneType.Notification;
            var service = new Mock<IInAppNotificationsService>();
            service.SetupGet(s => s.BlockSize).Returns(20);
            service.Setup(s => s.GetFromCacheAsync(zone, It.IsAny<int>(), It.IsAny<int>())).ReturnsAsync((NotificationZoneType z, int offset, int limit) => new PagedItems<Notification>
            {
                Items = Enumerable.Range(offset + 1, Math.Min(limit, 45 - offset)).Select(id => Item(id)).ToList(),
                Pagination = new Pagination { Offset = offset, Limit = limit, Total = 45 }
            });
            var view = new Mock<IInboxTabViewManager<InAppNotificationViewModel>>();
            view.Setup(v => v.InvokeActionOnUiThread(It.IsAny<Action>())).Callback<Action>(a => a());
            var tab = new NotificationsViewModel(view.Object, service.Object, new OnPropertyLocationChecker());
            int Reads() => service.Invocations.Count(i => i.Method.Name == nameof(IInAppNotificationsService.GetFromCacheAsync));

            await tab.LoadMoreAsync();
            await tab.LoadMoreAsync();
            // A message marked read reloads the 40 shown from the start; load more then reads past them.
            service.Raise(s => s.NotificationsUpdated += null, new NotificationsUpdatedEventArgs(zone));
            for (var i = 0; i < 200 && Reads() < 3; i++) await Task.Delay(10);
            for (var i = 0; i < 200 && Reads() < 4; i++) { await tab.LoadMoreAsync(); await Task.Delay(10); }

            Assert.Equal(Enumerable.Range(1, 45), tab.Notifications.Select(n => n.Id));
        }
    }
}
