/*
 * Full view of a player round that extends the shared base with linked competitions, per-hole
 * entries, stats inclusion status, to-par and points totals and the provider it was scored in. It
 * is registered as a KnownType on PlayerRoundBase.
 */
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound
{
    [DataContract]
    public class PlayerRoundDetail : PlayerRoundBase
    {
        [DataMember]
        public List<PlayerRoundLinkedCompetition> LinkedCompetitions { get; set; }

        [DataMember]
        public List<PlayerRoundHole> Holes { get; set; }

        [DataMember]
        public StatsInclusionStatus StatsInclusionStatus { get; set; }

        /// <summary>
        /// Signed shorts, so to-par values below par can be negative, and null stays distinct from
        /// zero.
        /// </summary>
        [DataMember]
        public short? GrossToPar { get; set; }

        [DataMember]
        public short? NetToPar { get; set; }

        [DataMember]
        public short? TotalPoints { get; set; }

        [DataMember]
        public GPAProvider ScoredInProvider { get; set; }
    }
}
