/*
 * Which holes a competition covers, in one byte; the same names and numbers appear in HoleRange.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Competition
{
    [DataContract]
    public enum CompetitionHoleType : byte
    {
        [EnumMember]
        FrontNine = 1,
        [EnumMember]
        BackNine = 2,
        [EnumMember]
        Eighteen = 3,
    }
}
