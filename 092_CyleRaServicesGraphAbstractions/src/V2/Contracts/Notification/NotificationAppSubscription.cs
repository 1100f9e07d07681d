/*
 * Records one app's push subscription for a user: the app id, its devices, whether it is active
 * and when it was created.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Contracts.Notification
{
    [DataContract]
    public class NotificationAppSubscription
    {
        [DataMember]
        public string AppID { get; set; }
        [DataMember]
        public List<Models.Customer.PushDevice> DeviceList { get; set; }
        /// <summary>
        /// Instances built in code start active.
        /// </summary>
        [DataMember]
        public bool Active { get; set; } = true;
        [DataMember]
        public DateTime CreatedOnUtc { get; set; }
    }
}
