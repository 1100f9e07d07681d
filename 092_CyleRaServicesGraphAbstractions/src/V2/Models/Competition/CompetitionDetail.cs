/*
 * Extends CompetitionSummary with the competition's divisions, rounds, the entries in UserEntries,
 * its standing and its actions, all as serializable members.
 */
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition.WorkflowFlags;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Competition
{
    [DataContract]
    public class CompetitionDetail : CompetitionSummary
    {
        [DataMember]
        public List<CompetitionDivisionSummary> Divisions { get; set; }
        [DataMember]
        public List<CompetitionRound> Rounds { get; set; }
        [DataMember]
        public List<CompetitionDivisionEntry> UserEntries { get; set; }
        [DataMember]
        public CompetitionStanding CompetitionStanding { get; set; }
        /// <summary>
        /// The property name is plural, but it holds a single CompetitionAction value.
        /// </summary>
        [DataMember]
        public CompetitionAction CompetitionActions { get; set; }
    }
}
