/*
 * Describes one set of tees: slope, rating and par split by gender, total and per-nine distances,
 * and per-hole values in HoleRatingDetails.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V1.Models.GolfCourse
{
    [DataContract]
    public class TeeMarker
    {
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public int? SlopeMale { get; set; }
        [DataMember]
        public int? SlopeFemale { get; set; }
        [DataMember]
        public decimal? RatingMale { get; set; }
        [DataMember]
        public decimal? RatingFemale { get; set; }
        /// <summary>
        /// TotalDistance is not nullable, so an unset value reads as 0, while the nine-hole
        /// distances may be null.
        /// </summary>
        [DataMember]
        public int TotalDistance { get; set; }
        [DataMember]
        public int? FrontNineDistance { get; set; }
        [DataMember]
        public int? BackNineDistance { get; set; }
        [DataMember]
        public byte? ParMale { get; set; }
        [DataMember]
        public byte? ParFemale { get; set; }
        [DataMember]
        public HoleRating[] HoleRatingDetails { get; set; }
    }
}
