/*
 * Describes one feature of a hole by a free-text type and id, with its position as a
 * GeoCoordinate.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V1.Models.GolfCourse
{
    [DataContract]
    public class HoleFeature
    {
        [DataMember]
        public string FeatureType { get; set; }
        [DataMember]
        public string FeatureId { get; set; }
        [DataMember]
        public GeoCoordinate GeoCoordinate { get; set; }
    }
}
