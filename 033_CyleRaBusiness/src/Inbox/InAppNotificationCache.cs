using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using Akavache;
using CyleRa.Business.Common.Pagination;
using CyleRa.Business.Geofence;
using CyleRa.Business.Inbox.ViewModels;
using CyleRa.Business.Inbox.ViewModels.Cache;
using CyleRa.Business.Services.CourseAppsAPI.ApiModels.Notifications;
using CyleRa.CoursePlay.Notifications;

namespace CyleRa.Business.Inbox
{
    /// <summary>
    /// Keeps each zone's notifications in blocks of BlockSize under their offset, with a per-zone
    /// statistics entry (the server's total and each block's unread count) and the ids of the
    /// on-property notifications already shown on the course. An on-property notification not yet
    /// shown there counts as unread only while the device is on the course, as the inbox lists it.
    /// </summary>
    public class InAppNotificationCache : IInAppNotificationCache
    {
        const string KeyPrefix = "InAppNotificationCache";

        readonly IBlobCache cache;
        readonly IOnPropertyLocationChecker onPropertyLocationChecker;
        readonly SemaphoreSlim gate = new SemaphoreSlim(1, 1);

        public int BlockSize { get; } = 20;

        public InAppNotificationCache(IBlobCache cache, IOnPropertyLocationChecker onPropertyLocationChecker)
        {
            this.cache = cache ?? throw new ArgumentNullException(nameof(cache));
            this.onPropertyLocationChecker = onPropertyLocationChecker ?? throw new ArgumentNullException(nameof(onPropertyLocationChecker));
        }

        static string BlockKey(NotificationZoneType zone, int offset) => $"{KeyPrefix}.{zone}.Block.{offset}";
        static string StatisticsKey(NotificationZoneType zone) => $"{KeyPrefix}.{zone}.Statistics";
        static string ShowedKey(NotificationZoneType zone) => $"{KeyPrefix}.{zone}.OnPropertyShowed";

        public async Task InsertAsync(NotificationCachePage page, PagedItems<Notification> notifications)
        {
            var items = notifications?.Items?.ToList() ?? new List<Notification>();
            await gate.WaitAsync().ConfigureAwait(false);
            try
            {
                await cache.InsertObject(BlockKey(page.Zone, page.Offset), items);
                var statistics = await GetStatisticsAsync(page.Zone).ConfigureAwait(false);
                var showed = await GetOnPropertyShowedAsync(page.Zone).ConfigureAwait(false);
                statistics.Total = notifications?.Pagination?.Total ?? items.Count;
                statistics.Map[page.Offset] = new NotificationsBlockStatistics { UnreadCount = items.Count(n => IsUnread(n, showed)) };
                await cache.InsertObject(StatisticsKey(page.Zone), statistics);
            }
            finally
            {
                gate.Release();
            }
        }

        public async Task<PagedItems<Notification>> GetBlockAsync(NotificationCachePage page)
        {
            var statistics = await GetStatisticsAsync(page.Zone).ConfigureAwait(false);
            var items = await GetBlockItemsAsync(page.Zone, page.Offset).ConfigureAwait(false);
            return new PagedItems<Notification>
            {
                Items = items,
                Pagination = new Pagination { Offset = page.Offset, Limit = page.Limit, Total = statistics.Total }
            };
        }

        /// <summary>
        /// Limit items from Offset, read across as many cached blocks as they span.
        /// </summary>
        public async Task<PagedItems<Notification>> GetAllAsync(NotificationCachePage page)
        {
            var statistics = await GetStatisticsAsync(page.Zone).ConfigureAwait(false);
            var items = new List<Notification>();
            var firstBlock = page.Offset / BlockSize * BlockSize;
            for (var offset = firstBlock; offset < page.Offset + page.Limit && statistics.Map.ContainsKey(offset); offset += BlockSize)
            {
                items.AddRange(await GetBlockItemsAsync(page.Zone, offset).ConfigureAwait(false));
            }
            return new PagedItems<Notification>
            {
                Items = items.Skip(page.Offset - firstBlock).Take(page.Limit).ToList(),
                Pagination = new Pagination { Offset = page.Offset, Limit = page.Limit, Total = statistics.Total }
            };
        }

        public async Task<Notification> GetAsync(int id, NotificationZoneType zone)
        {
            var statistics = await GetStatisticsAsync(zone).ConfigureAwait(false);
            foreach (var offset in statistics.Map.Keys.OrderBy(o => o))
            {
                var notification = (await GetBlockItemsAsync(zone, offset).ConfigureAwait(false)).FirstOrDefault(n => n.Id == id);
                if (notification != null)
                {
                    return notification;
                }
            }
            return null;
        }

        public async Task<bool> HasUnreadAsync(NotificationZoneType zone) => await UnreadCountAsync(zone).ConfigureAwait(false) > 0;

        public async Task<int> UnreadCountAsync(NotificationZoneType zone)
        {
            var statistics = await GetStatisticsAsync(zone).ConfigureAwait(false);
            var showed = await GetOnPropertyShowedAsync(zone).ConfigureAwait(false);
            var count = 0;
            foreach (var offset in statistics.Map.Keys)
            {
                count += (await GetBlockItemsAsync(zone, offset).ConfigureAwait(false)).Count(n => IsUnread(n, showed));
            }
            return count;
        }

        public async Task MarkNotificationAsRead(int notificationId, NotificationZoneType zone)
        {
            await gate.WaitAsync().ConfigureAwait(false);
            try
            {
                var statistics = await GetStatisticsAsync(zone).ConfigureAwait(false);
                var showed = await GetOnPropertyShowedAsync(zone).ConfigureAwait(false);
                foreach (var offset in statistics.Map.Keys.ToList())
                {
                    var items = await GetBlockItemsAsync(zone, offset).ConfigureAwait(false);
                    var notification = items.FirstOrDefault(n => n.Id == notificationId);
                    if (notification == null)
                    {
                        continue;
                    }
                    notification.IsRead = true;
                    await cache.InsertObject(BlockKey(zone, offset), items);
                    statistics.Map[offset] = new NotificationsBlockStatistics { UnreadCount = items.Count(n => IsUnread(n, showed)) };
                    await cache.InsertObject(StatisticsKey(zone), statistics);
                    return;
                }
            }
            finally
            {
                gate.Release();
            }
        }

        public async Task<IList<int>> GetOnPropertyShowedAsync(NotificationZoneType zone)
        {
            try
            {
                return await cache.GetObject<List<int>>(ShowedKey(zone));
            }
            catch (KeyNotFoundException)
            {
                return new List<int>();
            }
        }

        public async Task InsertOnPropertyShowedAsync(IEnumerable<int> notificationIds, NotificationZoneType zone)
        {
            await gate.WaitAsync().ConfigureAwait(false);
            try
            {
                var showed = await GetOnPropertyShowedAsync(zone).ConfigureAwait(false);
                var all = showed.Union(notificationIds ?? Enumerable.Empty<int>()).ToList();
                await cache.InsertObject(ShowedKey(zone), all);
            }
            finally
            {
                gate.Release();
            }
        }

        public async Task InvalidateAllAsync()
        {
            await gate.WaitAsync().ConfigureAwait(false);
            try
            {
                foreach (NotificationZoneType zone in Enum.GetValues(typeof(NotificationZoneType)))
                {
                    var statistics = await GetStatisticsAsync(zone).ConfigureAwait(false);
                    foreach (var offset in statistics.Map.Keys)
                    {
                        await cache.Invalidate(BlockKey(zone, offset));
                    }
                    await cache.Invalidate(StatisticsKey(zone));
                    await cache.Invalidate(ShowedKey(zone));
                }
            }
            finally
            {
                gate.Release();
            }
        }

        bool IsUnread(Notification notification, IList<int> showed)
        {
            if (notification.IsRead == true)
            {
                return false;
            }
            return notification.Recipients != Recipients.OnPropertyUsers
                || showed.Contains(notification.Id)
                || onPropertyLocationChecker.IsOnCourse;
        }

        async Task<NotificationsZoneStatistics> GetStatisticsAsync(NotificationZoneType zone)
        {
            try
            {
                return await cache.GetObject<NotificationsZoneStatistics>(StatisticsKey(zone)) ?? new NotificationsZoneStatistics();
            }
            catch (KeyNotFoundException)
            {
                return new NotificationsZoneStatistics();
            }
        }

        async Task<List<Notification>> GetBlockItemsAsync(NotificationZoneType zone, int offset)
        {
            try
            {
                return await cache.GetObject<List<Notification>>(BlockKey(zone, offset)) ?? new List<Notification>();
            }
            catch (KeyNotFoundException)
            {
                return new List<Notification>();
            }
        }
    }
}
