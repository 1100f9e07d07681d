/*
 * Golfer access states. LinkingPending shares 1 with Pending, and Active shares 3 with Approved,
 * so each pair compares equal and cannot be told apart.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.GPA.Golfer
{
    [DataContract]
    public enum AccessStatus
    {
        [EnumMember]
        Undefined = 0,

        [EnumMember]
        Pending = 1,

        [EnumMember]
        Inactive = 2,

        [EnumMember]
        Approved = 3,

        // Names the app uses for the members above.
        [EnumMember]
        LinkingPending = Pending,
        [EnumMember]
        Active = Approved
    }
}
