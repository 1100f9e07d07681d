/*
 * Records a friend request between two full profile summaries, with its status and creation time
 * in UTC; an unset Status is 0, which FriendRequestStatus does not name.
 */
using System;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V1.Models.Customer
{
    [DataContract]
    public class FriendRequest
    {
        [DataMember]
        public CustomerProfileSummary RecipientCustomerProfile { get; set; }

        [DataMember]
        public CustomerProfileSummary SenderCustomerProfile { get; set; }

        [DataMember]
        public FriendRequestStatus Status { get; set; }

        [DataMember]
        public DateTime CreatedOnDateTimeUtc { get; set; }
    }
}
