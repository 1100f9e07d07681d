/*
 * Bit flags in one byte for stats hole types; None is 0, and NineHole|Incomplete is 5.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound
{
    [DataContract, System.Flags]
    public enum PlayerRoundStatsHoleType : byte
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        NineHole = 1,
        [EnumMember]
        EighteenHole = 2,
        [EnumMember]
        Incomplete = 4,
    }
}
