/*
 * States a friend request can hold, numbered 1 to 4, so the enum default of 0 matches none of
 * them.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V1.Models.Customer
{
    [DataContract]
    public enum FriendRequestStatus
    {
        [EnumMember]
        Pending = 1,

        [EnumMember]
        Accepted = 2,

        [EnumMember]
        Declined = 3,

        [EnumMember]
        Revoked = 4
    }
}
