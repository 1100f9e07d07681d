/*
 * Declares the Refit notification calls: a paged in-app inbox, single notifications for arrival
 * and departure, and a PUT that marks one notification read. Each call identifies the user by an
 * email sent in the query string.
 */
using System.Threading.Tasks;
using CyleRa.Business.Common.Pagination;
using CyleRa.Business.Services.CourseAppsAPI.ApiModels.Notifications;
using Refit;

namespace CyleRa.Business.Services.CourseAppsApi
{
    public interface INotificationsApiRefit
    {
        /// <summary>
        /// inboxTab, email, limit and offset all become query parameters, and the result comes back
        /// wrapped in PagedItems.
        /// </summary>
        [Get("/applications/{applicationId}/notifications/inapp")]
        Task<PagedItems<Notification>> GetInAppNotifications(int applicationId, int inboxTab, string email, int limit,
            int offset);

        [Get("/applications/{applicationId}/notifications/arrival")]
        Task<Notification> GetNotificationOnArrival(int applicationId, string email);

        [Get("/applications/{applicationId}/notifications/departure")]
        Task<Notification> GetNotificationOnDeparture(int applicationId, string email);

        [Put("/applications/{applicationId}/notifications/{notificationId}/read")]
        Task MarkNotificationAsRead(int applicationId, int notificationId, string email);
    }
}
