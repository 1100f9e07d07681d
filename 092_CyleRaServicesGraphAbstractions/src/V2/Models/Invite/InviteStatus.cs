/*
 * Invite states with Pending as 0 and the default. Created and Invited alias 0, Confirmed aliases
 * 1 and Removed aliases 2, so each compares equal to its original.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Invite
{
    [DataContract]
    public enum InviteStatus
    {
        [EnumMember]
        Pending = 0,

        [EnumMember]
        Accepted = 1,

        [EnumMember]
        Declined = 2,

        // Names the app uses for the members above.
        [EnumMember]
        Created = Pending,
        [EnumMember]
        Invited = Pending,
        [EnumMember]
        Confirmed = Accepted,
        [EnumMember]
        Removed = Declined
    }
}
