/*
 * Holds one hole's par and handicap values per gender and its distance. The nullable bytes let a
 * missing value stay null instead of reading as 0.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V1.Models.GolfCourse
{
    [DataContract]
    public class HoleRating
    {
        [DataMember]
        public byte HoleNumber { get; set; }
        [DataMember]
        public byte? ParMale { get; set; }
        [DataMember]
        public byte? ParFemale { get; set; }
        [DataMember]
        public byte? HandicapMale { get; set; }
        [DataMember]
        public byte? HandicapFemale { get; set; }
        [DataMember]
        public int Distance { get; set; }
    }
}
