/*
 * One point of interest on a hole: its feature type, a name and a geographic coordinate.
 */
using CyleRa.Services.Graph.Abstractions.V2.Models.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse
{
    [DataContract]
    public class HoleFeatureEntry
    {
        [DataMember]
        public HoleFeatureEntryType FeatureType { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public GeoCoordinate GeoCoordinate { get; set; }
    }
}
