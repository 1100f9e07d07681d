/*
 * Per-player result for one stake. It carries the player's names, rank and result status, plus
 * three Money figures for the amount distributed, the total loss and the net winnings. Nothing in
 * this contract enforces how NetWinnings relates to the other two.
 */
using Golf.Abstractions.Models.Money;
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.Challenges
{
    [DataContract]
    public class ChallengeStakeResult
    {
        [DataMember]
        public CustomerProfileMicroSummary CustomerDetails { get; set; }

        [DataMember]
        public int GolfOutingPlayerId { get; set; }

        [DataMember]
        public string GivenName { get; set; }

        [DataMember]
        public string FamilyName { get; set; }

        [DataMember]
        public long ChallengeStakeId { get; set; }
         
        /// <summary>
        /// Rank is a reference type, so it can be null when no rank object is set.
        /// </summary>
        [DataMember]
        public ChallengeRank Rank { get; set; }

        [DataMember]
        public Money DistributionAmount { get; set; }

        [DataMember]
        public Money TotalLoss { get; set; }

        [DataMember]
        public Money NetWinnings { get; set; }

        [DataMember]
        public ChallengeStakeResultStatus ResultStatus { get; set; }
    }
}
