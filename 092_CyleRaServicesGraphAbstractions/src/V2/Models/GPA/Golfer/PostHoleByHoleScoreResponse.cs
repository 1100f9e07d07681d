/*
 * Returns an optional estimated handicap and a validation message, each with a separate display
 * string.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.GPA.Golfer
{
    [DataContract]
    public class PostHoleByHoleScoreResponse
    {

        /// <summary>
        /// Null when no estimate is returned.
        /// </summary>
        [DataMember]
        public decimal? EstimatedHandicap { get; set; }

        [DataMember]
        public string EstimatedHandicapDisplay { get; set; }


        [DataMember]
        public string ValidationMessage { get; set; }

        [DataMember]
        public string ValidationMessageDisplay { get; set; }
    }
}
