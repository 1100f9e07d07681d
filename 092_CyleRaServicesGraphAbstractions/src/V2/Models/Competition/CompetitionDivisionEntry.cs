/*
 * Records one customer's entry in a division: an optional flight, per-round records, the playing
 * handicap, withdrawal and disqualification state, and the golf course tied to the entry.
 */
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Competition
{
    [DataContract]
    public class CompetitionDivisionEntry
    {
        [DataMember]
        public CustomerProfileMicroSummary CustomerProfile { get; set; }
        [DataMember]
        public int DivisionId { get; set; }
        [DataMember]
        public int? FlightId { get; set; }
        [DataMember]
        public List<CompetitionDivisionEntryPlayerRound> PlayerRounds { get; set; }
        /// <summary>
        /// Nullable float, so an entry can exist before any handicap is set.
        /// </summary>
        [DataMember]
        public float? PlayingHandicap { get; set; }
        [DataMember]
        public bool IsWithdrawn { get; set; }
        [DataMember]
        public bool IsDisqualified { get; set; }
        /// <summary>
        /// Kept separate from IsDisqualified, and serialized even when that flag is false.
        /// </summary>
        [DataMember]
        public DisqualificationType DisqualificationType { get; set; }
        [DataMember]
        public GolfCourse GolfCourse { get; set; }
    }
}
