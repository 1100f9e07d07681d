/*
 * Declares notification operations that take contract request objects instead of loose parameters
 * and return model results without the HttpQueryResponse wrapper.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Cylera.Mobile.Notification.Model.Contract;
using Cylera.Notifications.Model;

namespace Cylera.Mobile.Notification.Model.Service
{
    public interface INotificationService
    {
        event EventHandler<SeenNotificationsEventArgs> UnSeenNotificationsCountRefreshed;
        Task<IList<CustomerNotificationResponse>> GetNotificaitonsAsync(NotificationRequest request);
        Task<CustomerNotificationCountResponse> GetNotificationCountAsync();
        Task MarkSeenNotificationSetByIdsAsync(NotificationMarkerRequest request);
        Task MarkReadNotificationSetByIdsAsync(NotificationMarkerRequest request);
        Task MarkAllSeenNotificationsAsync();
        Task MarkAllReadNotificationsAsync();
        Task DeleteNotificationByIdAsync(NotificationDeleteRequest request);
        /// <summary>
        /// Returns void rather than a Task; the optional error callback and
        /// UnSeenNotificationsCountRefreshed are the declared ways to learn of failure or the
        /// refreshed count.
        /// </summary>
        void RefreshUnSeenNotificationCount(Action<Exception> error = null);
    }
}
