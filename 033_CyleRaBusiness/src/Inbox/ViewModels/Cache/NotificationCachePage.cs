/*
 * Identifies one cached page of notifications by its offset, limit and zone.
 */
namespace CyleRa.Business.Inbox.ViewModels.Cache
{
    public class NotificationCachePage
    {
        public int Offset { get; set; }

        public int Limit { get; set; }

        public NotificationZoneType Zone { get; set; }
    }
}
