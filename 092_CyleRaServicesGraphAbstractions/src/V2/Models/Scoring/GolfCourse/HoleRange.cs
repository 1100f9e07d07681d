/*
 * Hole ranges of a course, using the same names and numbers as CompetitionHoleType.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse
{
    [DataContract]
    public enum HoleRange
    {
        [EnumMember]
        FrontNine = 1,
        [EnumMember]
        BackNine = 2,
        [EnumMember]
        Eighteen = 3,
    }
}
