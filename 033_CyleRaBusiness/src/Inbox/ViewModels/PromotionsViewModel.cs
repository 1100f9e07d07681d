/*
 * Counterpart of NotificationsViewModel for promotions. It hands the same dependencies to
 * BaseNotificationsViewModel and differs only in GetZoneType returning the Promotion zone.
 */
using CyleRa.Business.Geofence;
using CyleRa.Business.Inbox.ViewManagers;

namespace CyleRa.Business.Inbox.ViewModels
{
    public class PromotionsViewModel : BaseNotificationsViewModel
    {
        public PromotionsViewModel(IInboxTabViewManager<InAppNotificationViewModel> viewManager, IInAppNotificationsService notificationsService, IOnPropertyLocationChecker onPropertyLocationChecker)
            : base(viewManager, notificationsService, onPropertyLocationChecker)
        {
        }

        public override NotificationZoneType GetZoneType()
        {
            return NotificationZoneType.Promotion;
        }
    }
}
