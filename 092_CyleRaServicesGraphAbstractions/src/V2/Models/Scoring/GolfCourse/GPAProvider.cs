/*
 * Course-side link to a provider: the provider, its name and a course detail season, both typed
 * from the GPA models.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse
{
    [DataContract]
    public class GPAProvider
    {
        [DataMember]
        public GPA.Provider Provider { get; set; }

        [DataMember]
        public string ProviderName { get; set; }

        [DataMember]
        public GPA.GolfCourse.CourseDetailSeason CourseDetailSeason { get; set; }
    }
}
