/*
 * Flattened history row for one challenge result. It joins the result, challenge and stake ids
 * with the bought-in and net Money amounts, the customer, and display names for the order, side
 * game and template.
 */
using Golf.Abstractions.Models.Money;
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;
using System;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.Challenges
{
    [DataContract]
    public class ChallengeResultHistory
    {
        [DataMember]
        public long ChallengeResultId { get; set; }

        [DataMember] 
        public int ChallengeId { get; set; } 

        [DataMember]
        public long ChallengeStakeId { get; set; }

        [DataMember]
        public Money BoughtInAmount { get; set; }

        [DataMember]
        public Money NetTotal { get; set; }

        [DataMember]
        public CustomerProfileMicroSummary Customer { get; set; }

        [DataMember]
        public string OrderName { get; set; }

        [DataMember]
        public string SideGameName { get; set; }

        [DataMember]
        public string SideGameTemplateName { get; set; }

        /// <summary>
        /// Nullable, so a row can lack a paid-out date. ChallengeCreatedDate has no null state and
        /// reads DateTime.MinValue when unset.
        /// </summary>
        [DataMember]
        public DateTime? PaidOutDate { get; set; } 

        [DataMember]
        public DateTime ChallengeCreatedDate { get; set; } 
    }
}
