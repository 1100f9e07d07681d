/*
 * Round types in one byte; Eighteen is declared before FrontNine but is 3, so declaration order
 * does not give the numbers.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound
{
    [DataContract]
    public enum RoundType : byte
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        Eighteen = 3,
        [EnumMember]
        FrontNine = 1,
        [EnumMember]
        BackNine = 2
    }
}
