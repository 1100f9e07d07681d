/*
 * Par and handicap for one hole, each held as a byte alongside the hole number.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse
{
    [DataContract]
    public class HoleHandicap
    {
        [DataMember]
        public byte HoleNumber { get; set; }

        [DataMember]
        public byte Par { get; set; }

        [DataMember]
        public byte Handicap { get; set; }
    }
}
