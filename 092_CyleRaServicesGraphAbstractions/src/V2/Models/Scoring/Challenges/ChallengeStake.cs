/*
 * One stake inside a challenge, with its buy-in, bought-in and pending pot amounts, its status,
 * hole status and players.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.Challenges
{
    [DataContract]
    public class ChallengeStake
    {
        [DataMember]
        public long ChallengeStakeId { get; set; }

        [DataMember]
        public long ReferenceId { get; set; }

        /// <summary>
        /// These amounts are plain decimals with no currency of their own, unlike the Money totals
        /// on Challenge.
        /// </summary>
        [DataMember]
        public decimal BuyInAmount { get; set; }

        [DataMember]
        public decimal TotalBoughtInAmount { get; set; }

        [DataMember]
        public decimal PendingPotAmount { get; set; }

        [DataMember]
        public ChallengeStakeStatus ChallengeStakeStatus { get; set; }

        [DataMember]
        public ChallengeStakeHoleStatus HoleStatus { get; set; }

        [DataMember]
        public List<ChallengeStakePlayer> Players { get; set; }
    }
}
