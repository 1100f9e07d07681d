/*
 * One rating for a tee: the hole range it covers, slope as a byte from 0 to 255, rating as a
 * float, total yards and the gender it applies to.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse
{
    [DataContract]
    public class TeeMarkerRating
    {
        [DataMember]
        public HoleRange HoleRange { get; set; }

        [DataMember]
        public byte Slope { get; set; }

        [DataMember]
        public float Rating { get; set; }

        [DataMember]
        public short TotalDistanceYards { get; set; }

        [DataMember]
        public TeeMarkerGender Gender { get; set; }
    }
}
