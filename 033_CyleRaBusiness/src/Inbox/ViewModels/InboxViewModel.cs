/*
 * Inbox screen view model that exposes unread counts for the notification and promotion zones and
 * forwards NotificationsUpdated subscriptions to the shared notifications service; InitAsync only
 * reports the screen view to analytics.
 */
using Cylera.Mobile.Services.AuthenticationService;
using System.Threading.Tasks;

namespace CyleRa.Business.Inbox.ViewModels
{
    public class InboxViewModel
    {
        private readonly IInAppNotificationsService _notificationsService;
        private readonly IAuthenticationService _authService;
        
        public async Task<int> TotalUnreadNotifications()
        {
            return await _notificationsService.UnreadNotificationsCountAsync(NotificationZoneType.Notification);
        }

        public async Task<int> TotalUnreadPromotions()
        {
            return await _notificationsService.UnreadNotificationsCountAsync(NotificationZoneType.Promotion);
        }

        /// <summary>
        /// Handlers are attached directly to the service's event, so the sender they receive is the
        /// service, not this view model. They must be removed through this event to stop receiving
        /// updates.
        /// </summary>
        public event System.EventHandler<NotificationsUpdatedEventArgs> NotificationsUpdated
        {
            add
            {
                _notificationsService.NotificationsUpdated += value;
            }
            remove
            {
                _notificationsService.NotificationsUpdated -= value;
            }
        }

        public InboxViewModel(IInAppNotificationsService notificationsService, IAuthenticationService authService)
        {
            _notificationsService = notificationsService ?? throw new System.ArgumentNullException(nameof(notificationsService));
            _authService = authService ?? throw new System.ArgumentNullException(nameof(authService));
        }

        public virtual Task InitAsync()
        {
            AppAnalytics.ReportInboxScreen();
            return Task.CompletedTask;
        }
    }
}
