/*
 * Remembers delivered notification ids in a blob cache until the next local midnight, so a
 * notification counts as seen only for the rest of that day.
 */
using Akavache;
using System.Reactive.Linq;
using System;
using System.Threading.Tasks;

namespace CyleRa.Business.Notifications
{
    public class NotificationCache : INotificationCache
    {
        private readonly IBlobCache cache;
        private const string cacheKey = "deliveredNotification";

        public NotificationCache(IBlobCache cache) 
        {
            this.cache = cache ?? throw new ArgumentNullException(nameof(cache));
        }

        public async Task<bool> HasSeenAsync(string notificationId)
        {
            try
            {
                // A missing or expired key throws KeyNotFoundException, which the catch turns into
                // false.
                var notificationIdFromCache = await cache.GetObject<string>(this.GetKey(notificationId));
                return notificationIdFromCache == notificationId;
            }
            catch (System.Collections.Generic.KeyNotFoundException)
            {
                return false;
            }
        }

        public async Task MarkNotificationAsRead(string notificationId) 
        {
            // The expiry runs until the start of tomorrow. Marked at 22:00, the entry lasts two
            // hours.
            await cache.InsertObject(this.GetKey(notificationId), notificationId, DateTime.Now.AddDays(1).Date - DateTime.Now);
        }

        private string GetKey(string notificationId) { return $"deliveredNotification_{notificationId}"; }
    }
}
