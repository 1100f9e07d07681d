/*
 * Counts scorecard statuses for one division.
 */
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Competition
{
    [DataContract]
    public class CompetitionDivisionScoreSummary
    {
        [DataMember]
        public int DivisionId { get; set; }
        /// <summary>
        /// A status with no key has no count stored, so read entries with TryGetValue rather than
        /// the indexer, which throws on a missing key.
        /// </summary>
        [DataMember]
        public Dictionary<CompetitionDivisionEntryPlayerRoundStatus, int> StatusCounts { get; set; }
    }
}
