/*
 * Why a round was or was not counted in stats, numbered 1 to 4, so 0 names no reason.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound
{
    [DataContract]
    public enum StatsInclusionStatus
    {
        [EnumMember]
        Included = 1,
        [EnumMember]
        InsufficientHolesScored = 2,
        [EnumMember]
        EighteenHoleIncludedAsNineHole = 3,
        [EnumMember]
        Other = 4
    }
}
