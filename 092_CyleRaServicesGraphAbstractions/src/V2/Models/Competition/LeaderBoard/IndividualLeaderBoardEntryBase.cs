/*
 * Leaderboard entry for a single player that adds profile, names, per-hole results, stroke totals,
 * handicap, tee and status flags to LeaderBoardEntryBase; the points and stroke entry types derive
 * from it.
 */
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Competition.LeaderBoard
{
    /// <summary>
    /// These KnownType entries let DataContractSerializer read either subclass wherever this type
    /// is the declared type.
    /// </summary>
    [DataContract]
    [KnownType(typeof(IndividualPointsLeaderBoardEntry))]
    [KnownType(typeof(IndividualStrokeLeaderBoardEntry))]
    public class IndividualLeaderBoardEntryBase : LeaderBoardEntryBase
    {
        [DataMember]
        public CustomerProfileMicroSummary PlayerProfile { get; set; }

        [DataMember]
        public string DisplayName { get; set; }

        [DataMember]
        public string GivenName { get; set; }

        [DataMember]
        public string FamilyName { get; set; }

        [DataMember]
        public List<PlayerRoundHole> Holes { get; set; }

        [DataMember]
        public int GrossTotalStrokes { get; set; }

        /// <summary>
        /// Net total is a decimal while gross is an int, so the net figure can carry fractional
        /// values.
        /// </summary>
        [DataMember]
        public decimal NetTotalStrokes { get; set; }

        /// <summary>
        /// Nullable, so an entry can carry no course handicap at all.
        /// </summary>
        [DataMember]
        public float? PlayerCourseHandicap { get; set; }

        [DataMember]
        public string TeeMarker { get; set; }

        [DataMember]
        public bool Disqualified { get; set; }

        [DataMember]
        public bool Withdrawn { get; set; }

        [DataMember]
        public DisqualificationType DisqualificationType { get; set; }
    }
}
