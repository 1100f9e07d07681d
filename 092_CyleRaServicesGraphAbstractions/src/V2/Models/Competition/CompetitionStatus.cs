/*
 * Competition states in one byte. Open is 0 and the default, and FutureDated and Upcoming are
 * further names for 0 that cannot be told apart from Open at runtime.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Competition
{
    [DataContract]
    public enum CompetitionStatus : byte
    {
        [EnumMember]
        Open = 0,

        [EnumMember]
        Cancelled = 1,

        [EnumMember]
        Completed = 2,

        // Names the app uses for the members above.
        [EnumMember]
        FutureDated = Open,
        [EnumMember]
        Upcoming = Open
    }
}
