/*
 * Exposes the notification service's endpoints to the mobile app, returning failures inside an
 * HttpQueryResponse rather than throwing them. Each NotificationApiProvider method forwards to the
 * Refit client and always passes the app name from the general provider. It then hands the call to
 * NotificationResponseUtil. That helper runs the call and wraps a result, or a call that
 * completed, as a success. A Refit API error becomes a failure that carries its HTTP status, and
 * any other exception becomes a failure without one.
 */
using Cylera.Mobile.Notification.Model.Service;
using Cylera.Mobile.Services.Common.Models;
using Cylera.Notifications.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace Cylera.Mobile.Notification.Service.Refit
{
    public class NotificationApiProvider : INotificationApiProvider
    {
        protected readonly INotificationApiProviderRefit notificationApi;
        protected readonly INotificationGeneralProvider generalProvider;
        protected const string ApiArraySeparator = ",";

        /// <summary>
        /// Null dependencies are rejected here, so the methods below can use both fields without
        /// checks.
        /// </summary>
        public NotificationApiProvider(
            INotificationApiProviderRefit notificationApi,
            INotificationGeneralProvider generalProvider)
        {
            this.notificationApi = notificationApi ?? throw new ArgumentNullException(nameof(notificationApi));
            this.generalProvider = generalProvider ?? throw new ArgumentNullException(nameof(generalProvider));
        }

        public virtual async Task<HttpQueryResponse> DeleteNotificationByIdAsync(Guid? notificationId)
        {
            // A missing id throws straight away and no request is sent, unlike request failures,
            // which come back wrapped.
            if (notificationId == null)
            {
                throw new ArgumentNullException(nameof(notificationId));
            }
            string id = notificationId?.ToString();

            return await NotificationResponseUtil
                .WrapItUpAsync(() =>
                    notificationApi.DeleteNotificationByIdAsync(generalProvider.AppName, id));
        }

        /// <summary>
        /// Offset and limit are passed through unchanged, and a null fromId is sent as a null id
        /// string.
        /// </summary>
        public virtual async Task<HttpQueryResponse<IList<CustomerNotificationResponse>>> GetNotificaitonsAsync(int offset, int limit, Guid? fromId)
        {
            return await NotificationResponseUtil
                .WrapItUpAsync(() =>
                    notificationApi.GetNotificaitonsAsync(generalProvider.AppName, fromId?.ToString(), offset, limit));
        }

        public virtual async Task<HttpQueryResponse<CustomerNotificationCountResponse>> GetNotificationCountAsync()
        {
            return await NotificationResponseUtil
                .WrapItUpAsync(() =>
                    notificationApi.GetNotificationCountAsync(generalProvider.AppName));
        }

        public virtual async Task<HttpQueryResponse> MarkAllReadNotificationsAsync()
        {
            return await NotificationResponseUtil
                .WrapItUpAsync(() =>
                    notificationApi.MarkAllReadNotificationsAsync(generalProvider.AppName));
        }

        public virtual async Task<HttpQueryResponse> MarkAllSeenNotificationsAsync()
        {
            return await NotificationResponseUtil
                .WrapItUpAsync(() =>
                    notificationApi.MarkAllSeenNotificationsAsync(generalProvider.AppName));
        }

        /// <summary>
        /// A null list gives a request whose ActivityIds is null; otherwise the ids are copied into
        /// a new List for the request body.
        /// </summary>
        public virtual async Task<HttpQueryResponse> MarkReadNotificationSetByIdsAsync(IList<string> notificationActivityIds)
        {
            return await NotificationResponseUtil
                .WrapItUpAsync(() =>
                    notificationApi.MarkReadNotificationSetByIdsAsync(generalProvider.AppName,
                        new CustomerNotificationMarkerRequest
                        {
                            ActivityIds = notificationActivityIds?.ToList()
                        }));
        }

        public virtual async Task<HttpQueryResponse> MarkSeenNotificationSetByIdsAsync(IList<string> notificationActivityIds)
        {
            return await NotificationResponseUtil
                .WrapItUpAsync(() =>
                    notificationApi.MarkSeenNotificationSetByIdsAsync(generalProvider.AppName,
                        new CustomerNotificationMarkerRequest
                        {
                            ActivityIds = notificationActivityIds?.ToList()
                        }));
        }
    }

    public static class NotificationResponseUtil
    {
        /// <summary>
        /// Runs a call that yields a value and reports its outcome as a response object instead of
        /// an exception.
        /// </summary>
        public static async Task<HttpQueryResponse<T>> WrapItUpAsync<T>(Func<Task<T>> fun)
        {
            try
            {
                // fun is invoked inside the try, so an exception thrown before its task is
                // returned is wrapped too.
                T response = await fun();
                return new HttpQueryResponse<T>(response);
            }
            catch (global::Refit.ApiException ex)
            {
                // This clause comes before the general one so the HTTP status is kept; for
                // example, a 404 reply gives a failure whose StatusCode is NotFound.
                return new HttpQueryResponse<T>(ex, ex.StatusCode);
            }
            catch (Exception ex)
            {
                return new HttpQueryResponse<T>(ex);
            }
        }

        /// <summary>
        /// Same wrapping as above for calls without a result body, such as delete and mark
        /// requests.
        /// </summary>
        public static async Task<HttpQueryResponse> WrapItUpAsync(Func<Task> fun)
        {
            try
            {
                await fun();
                return new HttpQueryResponse();
            }
            catch (global::Refit.ApiException ex)
            {
                return new HttpQueryResponse(ex, ex.StatusCode);
            }
            catch (Exception ex)
            {
                return new HttpQueryResponse(ex);
            }
        }
    }
}
