/*
 * Links a player round to a competition by its competition, round and division ids. It also holds
 * a computed submission cutoff and flags for withdrawn and disqualified.
 */
using System;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound
{
    [DataContract]
    public class PlayerRoundLinkedCompetition
    {
        [DataMember]
        public int CompetitionId { get; set; }
        [DataMember]
        public int CompetitionRoundId { get; set; }
        [DataMember]
        public int CompetitionDivisionId { get; set; }
        /// <summary>
        /// This DateTime is not nullable, so an unset value reads as DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime ScorecardSubmissionCutoffComputedUtc { get; set; }
        [DataMember]
        public bool Withdrawn { get; set; }
        [DataMember]
        public bool Disqualified { get; set; }
    }
}
