/*
 * Wraps the notification API provider so that each call either returns its payload or throws.
 * Every awaiting method calls the provider, then ThrowException on the wrapped result, then
 * returns its Result if there is one. RefreshUnSeenNotificationCount starts a background fetch of
 * the count and reports it through the UnSeenNotificationsCountRefreshed event. All methods are
 * virtual and the provider field is protected, so subclasses can replace them.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Cylera.Mobile.Services.Common;
using Cylera.Mobile.Notification.Model;
using Cylera.Mobile.Notification.Model.Contract;
using Cylera.Mobile.Notification.Model.Service;
using Cylera.Mobile.Notification.ViewModel.Notification;
using Cylera.Notifications.Model;
using Cylera.Mobile.Services.Common.Models;

namespace Cylera.Mobile.Notification.ViewModel.Service
{
    /// <inheritdoc cref="INotificationService"/>
    public class NotificationService : INotificationService
    {
        /// <summary>
        /// Class Constructor
        /// </summary>
        /// <param name="notificationApi"></param>
        public NotificationService(INotificationApiProvider notificationApi)
        {
            // Rejecting null here means the methods below never check the provider field
            // themselves.
            this.notificationApi = notificationApi ?? throw new ArgumentNullException(nameof(notificationApi));
        }

        /// <inheritdoc cref="INotificationApiProvider"/>
        protected INotificationApiProvider notificationApi;


        /// <inheritdoc cref="INotificationService.DeleteNotificationByIdAsync"/>
        public virtual async Task DeleteNotificationByIdAsync(NotificationDeleteRequest request)
        {
            var result = await notificationApi.DeleteNotificationByIdAsync(request.NotificationActivityId);
            // ThrowException runs before anything else, so any exception it raises reaches the
            // caller of this method.
            result.ThrowException();
        }

        /// <inheritdoc cref="INotificationService.GetNotificaitonsAsync"/>
        public virtual async Task<IList<CustomerNotificationResponse>> GetNotificaitonsAsync(NotificationRequest request)
        {
            // Offset, Limit and FromId are passed through unchanged, so any range checks happen in
            // the provider.
            var result = await notificationApi.GetNotificaitonsAsync(request.Offset, request.Limit, request.FromId);
            result.ThrowException();
            // Result is read only after ThrowException returns without throwing.
            return result.Result;
        }

        /// <inheritdoc cref="INotificationService.GetNotificationCountAsync"/>
        public virtual async Task<CustomerNotificationCountResponse> GetNotificationCountAsync()
        {
            var result = await notificationApi.GetNotificationCountAsync();
            result.ThrowException();
            return result.Result;
        }

        /// <inheritdoc cref="INotificationService.MarkAllReadNotificationsAsync"/>
        public virtual async Task MarkAllReadNotificationsAsync()
        {
            var result = await notificationApi.MarkAllReadNotificationsAsync();
            result.ThrowException();
        }

        /// <inheritdoc cref="INotificationService.MarkAllSeenNotificationsAsync"/>
        public virtual async Task MarkAllSeenNotificationsAsync()
        {
            var result = await notificationApi.MarkAllSeenNotificationsAsync();
            result.ThrowException();
        }                

        /// <inheritdoc cref="INotificationService.MarkReadNotificationSetByIdsAsync"/>
        public virtual async Task MarkReadNotificationSetByIdsAsync(NotificationMarkerRequest request)
        {
            var result = await notificationApi.MarkReadNotificationSetByIdsAsync(request.NotificationActivityIds);
            result.ThrowException();
        }    

        /// <inheritdoc cref="INotificationService.MarkSeenNotificationSetByIdsAsync"/>
        public virtual async Task MarkSeenNotificationSetByIdsAsync(NotificationMarkerRequest request)
        {
            var result = await notificationApi.MarkSeenNotificationSetByIdsAsync(request.NotificationActivityIds);
            result.ThrowException();
        }

        /// <summary>
        /// Raised from a thread-pool thread, so handlers that update the UI must marshal to the UI
        /// thread themselves.
        /// </summary>
        public event EventHandler<SeenNotificationsEventArgs> UnSeenNotificationsCountRefreshed;
        public virtual void RefreshUnSeenNotificationCount(Action<Exception> error = null)
        {
            // Task.Run starts the work and returns at once, so callers cannot await the refresh
            // and learn of it only through the event or the error callback.
            Task.Run(async () =>
            {
                try
                {                    
                    // Goes through the virtual GetNotificationCountAsync, so an override of it
                    // also changes what this refresh reports.
                    var result = await GetNotificationCountAsync();
                    // If the event has no subscribers, the count is still fetched but simply
                    // dropped.
                    UnSeenNotificationsCountRefreshed?.Invoke(this, new SeenNotificationsEventArgs(result));
                }
                catch (Exception ex)
                {
                    // This catch covers both the fetch and the event handlers, and when error is
                    // null, the exception is silently discarded.
                    error?.Invoke(ex);
                }
            });
        }
    }
}
