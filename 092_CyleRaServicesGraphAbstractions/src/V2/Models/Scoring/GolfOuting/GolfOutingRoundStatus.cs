/*
 * Golf outing round states numbered 1 to 4, with GolfCompleted and Finalized as separate values 3
 * and 4.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfOuting
{
    [DataContract]
    public enum GolfOutingRoundStatus
    {
        [EnumMember]
        Open = 1,
        [EnumMember]
        Cancelled = 2,
        [EnumMember]
        GolfCompleted = 3,
        [EnumMember]
        Finalized = 4
    }
}
