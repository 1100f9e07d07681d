/*
 * Per-zone statistics: a total, plus unread statistics for each block keyed by an integer. The
 * constructor creates an empty map, so Map starts out non-null.
 */
using System.Collections.Generic;

namespace CyleRa.Business.Inbox.ViewModels.Cache
{
    internal class NotificationsZoneStatistics
    {
        public NotificationsZoneStatistics()
        {
            Map = new Dictionary<int, NotificationsBlockStatistics>();
        }

        public Dictionary<int, NotificationsBlockStatistics> Map
        {
            get;
            set;
        }

        public int Total
        {
            get;
            set;
        }
    }
}
