using System;
using Newtonsoft.Json;

namespace Cylera.Notifications.Model
{
    /// <summary>
    /// One entry of the customer's notification feed. Data holds the typed payload named by
    /// NotificationType (a friend request, a competition change, a group round…).
    /// </summary>
    [JsonConverter(typeof(CustomerNotificationResponseConverter))]
    public class CustomerNotificationResponse
    {
        public Guid Id { get; set; }
        public string ActivityId { get; set; }
        public string NotificationType { get; set; }
        public DateTime Time { get; set; }
        public bool IsRead { get; set; }
        public bool IsSeen { get; set; }
        public string DefaultDescription { get; set; }
        public CustomerNotificationData Data { get; set; }
    }

    public class CustomerNotificationCountResponse
    {
        public int UnSeen { get; set; }
        public int UnRead { get; set; }
    }

    public class CustomerNotificationMarkerRequest
    {
        public System.Collections.Generic.List<string> ActivityIds { get; set; }
    }
}
