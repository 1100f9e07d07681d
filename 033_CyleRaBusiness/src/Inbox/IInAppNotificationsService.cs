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
    public interface IInAppNotificationsService
    {
        event System.EventHandler<NotificationsUpdatedEventArgs> NotificationsUpdated;
        int BlockSize { get; }
        Task<int> UnreadNotificationsCountAsync(NotificationZoneType zone);
        Task DownloadAllNotificationsAsync();
        Task TryDownloadAllNotificationsAsync();
        Task<Notification> GetNotificationByIdAsync(int id, NotificationZoneType zone);
        Task<PagedItems<Notification>> GetFromCacheAsync(NotificationZoneType zone, int offset, int limit);
        Task InsertOnPropertyShowedAsync(IEnumerable<int> notificationIds, NotificationZoneType zone);
        Task MarkNotificationAsReadAsync(int notificationId, NotificationZoneType? zone, bool inAppNotification = true);
    }
}
