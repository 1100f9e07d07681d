/*
 * Returns two notification counts: how many notifications are unread and how many are unseen.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Contracts.Customer
{
    [DataContract]
    public class GetNotificationCountResponse
    {
        [DataMember]
        public int UnReadQty { get; set; }

        [DataMember]
        public int UnSeenQty { get; set; }
    }
}
