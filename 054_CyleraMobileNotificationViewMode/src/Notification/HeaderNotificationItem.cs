/*
 * Header list entries carrying a title, where the recent and earlier subclasses differ only by
 * type.
 */
namespace Cylera.Mobile.Notification.ViewModel.Notification
{
    public class HeaderNotificationItem : BaseNotificationItem
    {
        /// <summary>
        /// Only code in this assembly can set the title, so consumers can read it but not change
        /// it.
        /// </summary>
        public string Title { get; internal set; }
    }

    public class RecentHeaderNotificationItem : HeaderNotificationItem
    {
    }

    public class EarlierHeaderNotificationItem : HeaderNotificationItem
    {
    }
}
