/*
 * Stats buckets in one byte. FrontNine is 2 and BackNine is 3 here, unlike HoleRange, so casting
 * between the two shifts meaning.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound
{
    [DataContract]
    public enum PlayerRoundStatsCategory : byte
    {
        [EnumMember]
        Incomplete = 1,
        [EnumMember]
        FrontNine = 2,
        [EnumMember]
        BackNine = 3,
        [EnumMember]
        Eighteen = 4
    }
}
