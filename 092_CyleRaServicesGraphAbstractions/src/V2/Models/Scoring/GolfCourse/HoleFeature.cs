/*
 * Geographic features of one hole. Green front, center and back, tee box and fairway are single
 * entries, and any further features go in a list. Each single entry can be null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse
{
    [DataContract]
    public class HoleFeature
    {
        [DataMember]
        public byte HoleNumber { get; set; }

        [DataMember]
        public HoleFeatureEntry GreenFront { get; set; }

        [DataMember]
        public HoleFeatureEntry GreenCenter { get; set; }

        [DataMember]
        public HoleFeatureEntry GreenBack { get; set; }

        [DataMember]
        public HoleFeatureEntry TeeBox { get; set; }

        [DataMember]
        public HoleFeatureEntry Fairway { get; set; }

        [DataMember]
        public List<HoleFeatureEntry> OtherFeatures { get; set; }
    }
}
