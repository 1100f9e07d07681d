/*
 * Holds the unread count for one block of cached notifications.
 */
namespace CyleRa.Business.Inbox.ViewModels.Cache
{
    internal class NotificationsBlockStatistics
    {
        public int UnreadCount { get; set; }
    }
}
