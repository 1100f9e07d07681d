/*
 * Pairs a hole number with the located features on that hole; byte limits numbers to 0–255.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V1.Models.GolfCourse
{
    [DataContract]
    public class Hole
    {
        [DataMember]
        public byte HoleNumber { get; set; }
        [DataMember]
        public HoleFeature[] HoleFeatures { get; set; }
    }
}
