/*
 * Extends GolferBase with the low handicap index, again as a decimal plus a display string, and
 * adds golfer status, membership code, gender and a trial flag.
 */
using CyleRa.Services.Graph.Abstractions.V2.Models.GPA.Common;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.GPA.Golfer
{
    [DataContract]
    public class GolferDetail : GolferBase
    {
        [DataMember]
        public decimal LowHandicapIndexValue { get; set; }

        [DataMember]
        public string LowHandicapIndexDisplay { get; set; }

        [DataMember]
        public GolferStatus GolferStatus { get; set; }

        [DataMember]
        public string MembershipCode { get; set; }

        /// <summary>
        /// Nullable, so a serialized golfer can carry true, false or no trial value at all.
        /// </summary>
        [DataMember]
        public bool? IsTrial { get; set; }

        [DataMember]
        public Gender Gender { get; set; }
    }
}
