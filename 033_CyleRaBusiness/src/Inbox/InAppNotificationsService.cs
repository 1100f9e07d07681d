/*
 * Keeps a local cache of in-app notifications and promotions in step with the notifications API,
 * and answers reads from that cache. Downloads fetch each zone from the API block by block for the
 * signed-in user and store every block in the cache. Once a zone is stored, the service raises
 * NotificationsUpdated for that zone so listeners reload; marking an item read does the same for
 * its one zone. Unread counts, single lookups and pages come only from the cache, and pages are
 * filtered for expiry and tagged with the cache's on-property shown IDs. A successful logout
 * clears the whole cache.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CyleRa.Business.Inbox.ViewModels;
using CyleRa.Business.Common.Pagination;
using CyleRa.Business.Inbox.ViewModels.Cache;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Business.Services.CourseAppsAPI.ApiModels.Notifications;
using CyleRa.Business.Service;
using CyleRa.Business.Services.CourseAppsApi;
using CyleRa.Model;

namespace CyleRa.Business.Inbox
{
    public class NotificationsUpdatedEventArgs : System.EventArgs
    {
        public NotificationZoneType Zone { get; set; }

        public NotificationsUpdatedEventArgs(NotificationZoneType zone)
        {
            Zone = zone;
        }
    }

    public class InAppNotificationsService : IInAppNotificationsService
    {
        /// <summary>
        /// Shared store for downloaded notifications. Every read and write of notification data in
        /// this class goes through it, and its BlockSize sets the API page size.
        /// </summary>
        private readonly IInAppNotificationCache _cache;
        private readonly IAuthenticationService _authService;
        private readonly INotificationsApiRefit _notificationsApiRefit;
        
        public event System.EventHandler<NotificationsUpdatedEventArgs> NotificationsUpdated;
        public int BlockSize { get => _cache.BlockSize; }

        public InAppNotificationsService(IInAppNotificationCache notificationCache, IAuthenticationService authenticationService, INotificationsApiRefit notificationsApiRefit)
        {
            _cache = notificationCache ?? throw new System.ArgumentNullException(nameof(notificationCache));
            _authService = authenticationService ?? throw new System.ArgumentNullException(nameof(authenticationService));
            _notificationsApiRefit = notificationsApiRefit ?? throw new System.ArgumentNullException(nameof(notificationsApiRefit));
            // Subscribed for the service's lifetime and never removed, so each successful logout
            // triggers cache invalidation.
            _authService.LogOutSuccess += AuthService_LogOutSuccess;
        }

        private void AuthService_LogOutSuccess(object sender, LogOutSuccessEventArgs e)
        {
            // Invalidation runs on the thread pool and is not awaited, so the handler returns
            // before the cache is actually cleared.
            Task.Run(async () => await _cache.InvalidateAllAsync());
        }

        protected virtual void OnNotificationsUpdated(NotificationsUpdatedEventArgs e)
        {
            NotificationsUpdated?.Invoke(this, e);
        }

        public async Task<bool> HasUnreadNotificationsAsync()
        {
            // Returns true if either zone has an unread item. The promotion check runs after the
            // notification check, not in parallel with it.
            var hasUnreadNotifications = await _cache.HasUnreadAsync(NotificationZoneType.Notification);
            var hasUnreadPromotions = await _cache.HasUnreadAsync(NotificationZoneType.Promotion);
            return hasUnreadNotifications || hasUnreadPromotions;
        }

        public async Task<int> UnreadNotificationsCountAsync(NotificationZoneType zone)
        {
            var unreadCount = await _cache.UnreadCountAsync(zone);
            return unreadCount;
        }

        public async Task DownloadAllNotificationsAsync()
        {
            // Both zones download concurrently, and the task completes when both have finished.
            // Each zone raises its own NotificationsUpdated when its blocks are stored.
            await Task.WhenAll(DownloadAllNotificationsForZoneAsync(NotificationZoneType.Notification), DownloadAllNotificationsForZoneAsync(NotificationZoneType.Promotion));
        }

        public async Task TryDownloadAllNotificationsAsync()
        {
            var isAuthenticated = await _authService.IsAuthenticated();
            // Unlike DownloadAllNotificationsAsync, this returns quietly when no user is signed
            // in. Without that check the call would reach GetNotificationsAsync, which throws
            // NotSupportedException when there is no profile.
            if (!isAuthenticated) return;
            await DownloadAllNotificationsAsync();
        }

        public async Task<Notification> GetNotificationByIdAsync(int id, NotificationZoneType zone)
        {
            var notification = await _cache.GetAsync(id, zone);
            return notification;
        }

        public async Task<PagedItems<Notification>> GetFromCacheAsync(NotificationZoneType zone, int offset, int limit)
        {
            var showed = await _cache.GetOnPropertyShowedAsync(zone).ConfigureAwait(false);

            var page = new NotificationCachePage { Zone = zone, Limit = limit, Offset = offset };

            // Requests for exactly one aligned block use the block read; anything else uses the
            // general read. With BlockSize 20, offset 40 and limit 20 reads one block, while
            // offset 0 and limit 40 (a reload of two blocks) goes through GetAllAsync.
            var notifications = (limit == BlockSize && offset % BlockSize == 0) ?
                await _cache.GetBlockAsync(page).ConfigureAwait(false) :
                await _cache.GetAllAsync(page).ConfigureAwait(false);

            // If we have the value in the local cache only pull back unexpired notifications and
            // update the notifications with whether they have been viewed on premise.
            notifications.Items = notifications.Items
                .Where(r => r.ExpirationDate == null || r.ExpirationDate >= System.DateTime.UtcNow)
                .Select(r =>
                {
                    // The Where and Select are deferred. The expiry check against the clock and
                    // the setting of this flag happen each time the items are enumerated, not when
                    // this method returns.
                    r.OnPropertyShowed = showed.Contains(r.Id);
                    return r;
                }
            );

            return notifications;
        }

        public async Task InsertOnPropertyShowedAsync(IEnumerable<int> notificationIds, NotificationZoneType zone)
        {
            await _cache.InsertOnPropertyShowedAsync(notificationIds, zone);
        }

        public async Task MarkNotificationAsReadAsync(int notificationId, NotificationZoneType? zone, bool inAppNotification = true)
        {
            var user = await _authService.GetUserProfileAsync().ConfigureAwait(continueOnCapturedContext: false);
            // Fails before calling the API when no profile is available.
            if (user == null) throw new System.NotSupportedException("User needs to be logged in to load notifications");

            // The server is told first. With inAppNotification false, only the server state
            // changes, and the cache and listeners are left as they are.
            await _notificationsApiRefit.MarkNotificationAsRead(CyleraConfigConstant.ApplicationId, notificationId, user.EmailAddress);

            if (!inAppNotification) return;

            // zone must have a value on this path because it is read with Value.
            await _cache.MarkNotificationAsRead(notificationId, zone.Value);
            OnNotificationsUpdated(new NotificationsUpdatedEventArgs(zone.Value));
        }

        private async Task<PagedItems<Notification>> GetNotificationsAsync(NotificationZoneType zone, int offset, int limit)
        {
            var user = await _authService.GetUserProfileAsync().ConfigureAwait(continueOnCapturedContext: false);
            if (user == null)
                throw new System.NotSupportedException("User needs to be logged in to load notifications");

            PagedItems<Notification> notifications = null;
            try
            {
                // The API takes the zone as its integer value and the user's email address as the
                // identity, with limit and offset passed straight through.
                notifications = await _notificationsApiRefit.GetInAppNotifications(CyleraConfigConstant.ApplicationId, (int)zone, user.EmailAddress, limit, offset)
                    .ConfigureAwait(continueOnCapturedContext: false);
            }
            catch (System.Exception e)
            {
                // API failures are logged and swallowed, and the caller then receives the empty
                // page built below.
                ExceptionService.LogException(e, nameof(InAppNotificationsService), nameof(GetNotificationsAsync));
            }

            // Covers both a failed call and a response without items. The empty page has Total 0,
            // which ends the download loop after its first block.
            if (notifications?.Items == null)
            {
                return new PagedItems<Notification>
                {
                    Items = System.Linq.Enumerable.Empty<Notification>(),
                    Pagination = new Pagination { Limit = limit, Offset = offset, Total = 0 }
                };
            }
            return notifications;
        }

        private async Task DownloadAllNotificationsForZoneAsync(NotificationZoneType zone)
        {
            // The same page object is reused for every block, and its Offset is advanced after
            // each insert.
            var page = new NotificationCachePage { Zone = zone, Limit = _cache.BlockSize, Offset = 0 };
            var notifications = await GetNotificationsAsync(zone, page.Offset, _cache.BlockSize).ConfigureAwait(false);

            await _cache.InsertAsync(page, notifications).ConfigureAwait(false);

            page.Offset += _cache.BlockSize;

            // Keeps fetching while the latest response's Total exceeds the next offset. With
            // BlockSize 20 and Total 45, requests go to offsets 0, 20 and 40, and the loop stops
            // when the offset reaches 60.
            while (notifications.Pagination.Total > page.Offset)
            {
                notifications = await GetNotificationsAsync(zone, page.Offset, _cache.BlockSize).ConfigureAwait(false);
                await _cache.InsertAsync(page, notifications).ConfigureAwait(false);
                page.Offset += _cache.BlockSize;
            }

            var args = new NotificationsUpdatedEventArgs(zone);
            // Raised once per zone, only after all of its blocks are cached, so listeners reload
            // from a complete cache.
            OnNotificationsUpdated(args);
        }
    }
}
