/*
 * Plain model of one app's push subscription, holding its devices, notification settings, an
 * active flag and creation time.
 */
namespace CyleRa.Notifications.PushManagement.Models
{
    using System;
    using System.Collections.Generic;
    using MongoDB.Bson.Serialization.Attributes;

    [Preserve]
    public class AppSubscription
    {
        public string AppID { get; set; }
        public List<PushDevice> DeviceList { get; set; }
        /// <summary>
        /// New subscriptions start active unless set false.
        /// </summary>
        public bool Active { get; set; } = true;
        public List<NotificationSettings> Settings { get; set; }
        public DateTime CreatedOn { get; set; }
    }
}
