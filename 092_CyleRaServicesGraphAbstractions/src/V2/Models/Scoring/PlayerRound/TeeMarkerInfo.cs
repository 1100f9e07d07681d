/*
 * Holds course rating and slope for one tee marker, split into front nine, back nine and totals.
 * Only the back-nine values are nullable.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound
{
    [DataContract]
    public class TeeMarkerInfo
    {
        [DataMember]
        public string TeeMarker { get; set; }

        [DataMember]
        public float CourseRatingFrontNine { get; set; }

        /// <summary>
        /// Slopes are bytes, so each fits in 0 to 255.
        /// </summary>
        [DataMember]
        public byte CourseSlopeFrontNine { get; set; }

        [DataMember]
        public float? CourseRatingBackNine { get; set; }

        [DataMember]
        public byte? CourseSlopeBackNine { get; set; }

        /// <summary>
        /// The total rating and total slope are required values.
        /// </summary>
        [DataMember]
        public float CourseTotalRating { get; set; }

        [DataMember]
        public byte CourseTotalSlope { get; set; }
    }

}
