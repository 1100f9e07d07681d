/*
 * Extends CompetitionCourse with entrant and scorecard counts, and deserializes in place of its
 * base through the base's KnownType.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Competition
{
    [DataContract]
    public class CompetitionCourseDetail : CompetitionCourse
    {
        [DataMember]
        public int Entrants { get; set; }
        [DataMember]
        public int ScorecardsCreated { get; set; }
    }
}
