/*
 * Loads one notification for a details screen and keeps the view manager informed. InitAsync
 * fetches the notification by id and zone, maps it into a view model with navigation commands,
 * assigns it, and only then marks it as read. The Notification setter calls OnNotificationUpdated
 * only when a different instance is assigned.
 */
using System;
using System.Threading.Tasks;
using CyleRa.Business.Inbox.ViewManagers;

namespace CyleRa.Business.Inbox.ViewModels.Details
{
    public class InAppNotificationDetailsViewModel
    {
        private InAppNotificationViewModel _notification;

        public InAppNotificationDetailsViewModel(IInAppNotificationsService notificationsService, IInAppNotificationDetailsViewManager viewManager)
        {
            NotificationsService = notificationsService ?? throw new ArgumentNullException(nameof(notificationsService));
            ViewManager = viewManager ?? throw new ArgumentNullException(nameof(viewManager));
        }

        public InAppNotificationViewModel Notification
        {
            get => _notification;
            set
            {
                // Reference comparison means reassigning the same instance triggers no update,
                // while a new instance with identical content still does.
                if (!ReferenceEquals(_notification, value))
                {
                    _notification = value;
                    ViewManager.OnNotificationUpdated();
                }
            }
        }

        public IInAppNotificationDetailsViewManager ViewManager { get; }

        protected IInAppNotificationsService NotificationsService { get; set; }

        public async Task InitAsync(int notificationId, NotificationZoneType zone)
        {
            var notificationDto = await NotificationsService.GetNotificationByIdAsync(notificationId, zone);

            var notificationVm = new InAppNotificationViewModel(null)
                .MapFromBusinessObject(notificationDto, direction => NavigationHelper.GetNavigateCommand(direction));

            Notification = notificationVm;

            // Marking as read comes after the assignment, so a failure while fetching or mapping
            // leaves the notification unread.
            await NotificationsService.MarkNotificationAsReadAsync(notificationId, zone, true);
        }
    }
}
