using System.Collections.Generic;

namespace CyleRa.Compete.Notifications.Models
{
    /// <summary>
    /// The data a push message carries, by key.
    /// </summary>
    public class NotificationPayload
    {
        public NotificationPayload(IDictionary<string, string> data)
        {
            Data = data;
        }

        public IDictionary<string, string> Data { get; }
    }
}
