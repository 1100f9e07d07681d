using System;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Contracts.Scoring.Challenges
{
    /// <summary>
    /// Specify start and end dates for challenges results. If not specified, you will receive back
    /// your most recent results sorted by completed date descending
    /// </summary>
    [DataContract]
    public class GetChallengeResultHistoryRequest
    {
        /// <summary>
        /// Starting date of the range.
        /// </summary>
        [DataMember]
        public DateTime? StartDate { get; set; }

        /// <summary>
        /// Ending date of the range.
        /// </summary>
        [DataMember]
        public DateTime? EndDate { get; set; }
    }
}
