using System;
using System.Runtime.Serialization;
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;

namespace CyleRa.Services.Graph.Abstractions.V2.Contracts.Scoring
{
    /// <summary>
    /// A guest joining a player round; the guest is named by one of FriendCustomerId,
    /// OffPlatformContactId or EmailAddress.
    /// </summary>
    [DataContract]
    public class AddGuestRoundRequest
    {
        [DataMember]
        public string TeeMarker { get; set; }

        [DataMember]
        public string DisplayName { get; set; }

        [DataMember]
        public Gender Gender { get; set; }

        [DataMember]
        public float? PlayerHandicap { get; set; }

        [DataMember]
        public Guid? FriendCustomerId { get; set; }

        [DataMember]
        public int? OffPlatformContactId { get; set; }

        [DataMember]
        public string EmailAddress { get; set; }

        [DataMember]
        public bool SendFriendRequestIfNotFriends { get; set; }
    }
}
