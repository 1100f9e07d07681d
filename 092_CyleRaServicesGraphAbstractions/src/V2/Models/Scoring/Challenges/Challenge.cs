/*
 * Top-level data contract for a challenge: its title, type, creator and last modifier, stakes,
 * status and currency. Each ChallengeStake in Stakes holds bare decimal amounts. The challenge
 * totals, by contrast, use the Money type, and a CurrencyCode travels alongside them.
 */
using Golf.Abstractions.Models.Money;
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.Challenges
{
    [DataContract]
    public class Challenge
    {
        [DataMember]
        public int ChallengeId { get; set; }

        [DataMember] 
        public ChallengeType ChallengeType { get; set; }

        /// <summary>
        /// A long, wider than the int ChallengeId, so the two ids are not interchangeable.
        /// </summary>
        [DataMember] 
        public long ReferenceId { get; set; }

        [DataMember] 
        public string Title { get; set; }

        [DataMember] 
        public CustomerProfileMicroSummary CreatedBy { get; set; }

        [DataMember]
        public CustomerProfileMicroSummary ModifiedBy { get; set; }

        [DataMember] 
        public DateTime CreatedOnUtc { get; set; }

        [DataMember] 
        public DateTime ModifiedOnUtc { get; set; }

        [DataMember] 
        public List<ChallengeStake> Stakes { get; set; }

        [DataMember] 
        public ChallengeStatus Status { get; set; }

        [DataMember] 
        public CurrencyCode Currency { get; set; } 

        [DataMember]
        public Money TotalBuyInAmount { get; set; }

        [DataMember]
        public Money TotalBoughtInAmount { get; set; }

        [DataMember]
        public bool HasPendingChallengeStakes { get; set; }

        /// <summary>
        /// Nullable, so a challenge can carry no replaced-challenge id. When it is set, it is an
        /// int like ChallengeId.
        /// </summary>
        [DataMember]
        public int? ReplacedChallengeId { get; set; }
    }
}
