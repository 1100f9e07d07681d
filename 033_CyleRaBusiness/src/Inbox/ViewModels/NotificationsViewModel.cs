/*
 * Inbox tab for ordinary notifications. It passes its dependencies straight to
 * BaseNotificationsViewModel and only overrides GetZoneType to return the Notification zone.
 */
using CyleRa.Business.Geofence;
using CyleRa.Business.Inbox.ViewManagers;

namespace CyleRa.Business.Inbox.ViewModels
{
    public class NotificationsViewModel : BaseNotificationsViewModel
    {
        public NotificationsViewModel(IInboxTabViewManager<InAppNotificationViewModel> viewManager, IInAppNotificationsService notificationsService, IOnPropertyLocationChecker onPropertyLocationChecker)
            : base(viewManager, notificationsService, onPropertyLocationChecker)
        {
        }

        public override NotificationZoneType GetZoneType()
        {
            return NotificationZoneType.Notification;
        }
    }
}
