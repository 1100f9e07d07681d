/*
 * Links a competition round id to an optional player round, its finish flags and its scorecard
 * status.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Competition
{
    [DataContract]
    public class CompetitionDivisionEntryPlayerRound
    {
        [DataMember]
        public int CompetitionRoundId { get; set; }
        [DataMember]
        public int? PlayerRoundId { get; set; }
        [DataMember]
        public bool DidNotFinish { get; set; }
        /// <summary>
        /// Has three states: true, false, or null when no finalized value is set.
        /// </summary>
        [DataMember]
        public bool? PlayerRoundFinalized { get; set; }
        [DataMember]
        public CompetitionDivisionEntryPlayerRoundStatus ScorecardStatus { get; set; }
    }
}
