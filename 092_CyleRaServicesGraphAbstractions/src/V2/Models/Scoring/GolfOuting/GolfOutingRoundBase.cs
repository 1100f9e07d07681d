/*
 * Abstract base for one round within an outing. It holds the course summary, status, handicap
 * share, creator, tee time and hole type. Its KnownType entry lets a GolfOutingRoundSummary
 * deserialize where this base type is declared.
 */
using System;
using System.Runtime.Serialization;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse;
using CustomerProfileMicroSummary = CyleRa.Services.Graph.Abstractions.V1.Models.Customer.CustomerProfileMicroSummary;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfOuting
{
    [DataContract]
    [KnownType(typeof(GolfOutingRoundSummary))]
    public abstract class GolfOutingRoundBase
    {
        [DataMember]
        public int GolfOutingRoundId { get; set; }
        [DataMember]
        public GolfCourseSummary GolfCourseSummary { get; set; }
        [DataMember]
        public GolfOutingRoundStatus Status { get; set; }

        /// <summary>
        /// The percentage, in range [0, 100], of the full handicap for which to score the round.
        /// </summary>
        [DataMember]
        public byte HandicapPercentage { get; set; }
        [DataMember]
        public CustomerProfileMicroSummary CreatedBy { get; set; }
        [DataMember]
        public DateTime TeeTimeUtc { get; set; }
        /// <summary>
        /// The type is qualified through the PlayerRound namespace.
        /// </summary>
        [DataMember]
        public PlayerRound.RoundType RoundHoleType { get; set; }
    }
}
