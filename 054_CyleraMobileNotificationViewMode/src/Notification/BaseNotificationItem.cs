/*
 * Empty base type from which the notification list entry classes derive.
 */
namespace Cylera.Mobile.Notification.ViewModel.Notification
{
    public class BaseNotificationItem
    {
    }
}
