/*
 * Declares the raw notification calls, each wrapped in an HttpQueryResponse: the list and count
 * queries carry typed payloads from the aliased notifications model, while delete and the mark
 * operations return only the response.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Cylera.Mobile.Services.Common.Models;
using O = Cylera.Notifications.Model;

namespace Cylera.Mobile.Notification.Model.Service
{
    public interface INotificationApiProvider
    {
        Task<HttpQueryResponse<IList<O.CustomerNotificationResponse>>> GetNotificaitonsAsync(int offset, int limit, Guid? fromId);
        Task<HttpQueryResponse> DeleteNotificationByIdAsync(Guid? notificationActivityId);
        Task<HttpQueryResponse<O.CustomerNotificationCountResponse>> GetNotificationCountAsync();
        Task<HttpQueryResponse> MarkAllReadNotificationsAsync();
        Task<HttpQueryResponse> MarkAllSeenNotificationsAsync();
        /// <summary>
        /// Ids travel as strings here, unlike the nullable Guid taken by delete.
        /// </summary>
        Task<HttpQueryResponse> MarkReadNotificationSetByIdsAsync(IList<string> notificationActivityIds);
        Task<HttpQueryResponse> MarkSeenNotificationSetByIdsAsync(IList<string> notificationActivityIds);
    }
}
