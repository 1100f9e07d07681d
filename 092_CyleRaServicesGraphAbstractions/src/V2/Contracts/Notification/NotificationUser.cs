/*
 * Groups a user's push subscriptions as a list of NotificationAppSubscription entries, each with
 * an app id and its devices.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Contracts.Notification
{
    [DataContract]
    public class NotificationUser
    {
        [DataMember]
        public List<NotificationAppSubscription> AppList { get; set; }
    }
}
