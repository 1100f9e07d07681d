/*
 * Serializable scorecard that several player rounds share. It records the creator, creation time,
 * course and handicap percentage, embeds each round as a full PlayerRoundDetail and lists the
 * linked side game ids.
 */
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.SharedScorecard
{
    [DataContract]
    public class SharedScorecard
    {
        [DataMember]
        public int SharedScorecardId { get; set; }

        [DataMember]
        public CustomerProfileMicroSummary CreatedByCustomer { get; set; }

        [DataMember]
        public DateTime CreatedOnUtc { get; set; }

        [DataMember]
        public GolfCourse.GolfCourse GolfCourse { get; set; }

        [DataMember]
        public byte HandicapPercentage { get; set; }

        [DataMember]
        public List<PlayerRoundDetail> PlayerRounds { get; set; }

        /// <summary>
        /// The ids are long, matching CasualPlaySideGameBase.CasualPlaySideGameId.
        /// </summary>
        [DataMember]
        public List<long> SideGameIds { get; set; }

        [DataMember]
        public int? GolfOutingId { get; set; }
    }
}
