using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.Business.Common.Pagination;
using CyleRa.Business.Inbox.ViewModels;
using CyleRa.Business.Inbox.ViewModels.Cache;
using CyleRa.Business.Services.CourseAppsAPI.ApiModels.Notifications;

namespace CyleRa.Business.Inbox
{
    public interface IInAppNotificationCache
    {
        /// <summary>
        /// How many notifications one cached block holds; pages are fetched and stored in blocks.
        /// </summary>
        int BlockSize { get; }

        Task InsertAsync(NotificationCachePage page, PagedItems<Notification> notifications);

        Task<PagedItems<Notification>> GetBlockAsync(NotificationCachePage page);

        Task<PagedItems<Notification>> GetAllAsync(NotificationCachePage page);

        Task<Notification> GetAsync(int id, NotificationZoneType zone);

        Task<bool> HasUnreadAsync(NotificationZoneType zone);

        Task<int> UnreadCountAsync(NotificationZoneType zone);

        Task MarkNotificationAsRead(int notificationId, NotificationZoneType zone);

        Task<IList<int>> GetOnPropertyShowedAsync(NotificationZoneType zone);

        Task InsertOnPropertyShowedAsync(IEnumerable<int> notificationIds, NotificationZoneType zone);

        Task InvalidateAllAsync();
    }
}
