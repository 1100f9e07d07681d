/*
 * One ledger line for a stake, recording who it concerns, the Money amount, when it happened and
 * the entry type.
 */
using Golf.Abstractions.Models.Money;
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;
using System;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.Challenges
{
    [DataContract]
    public class ChallengeStakeLedgerEntry
    {
        [DataMember]
        public long LedgerEntryId { get; set; }

        [DataMember]
        public long ChallengeStakeId { get; set; }

        [DataMember] 
        public CustomerProfileMicroSummary Customer { get; set; } 

        [DataMember]
        public Money Amount { get; set; }

        [DataMember]
        public DateTime Timestamp { get; set; }

        [DataMember]
        public ChallengeStakeLedgerEntryType EntryType { get; set; }

        /// <summary>
        /// Nullable, so an entry can exist without a transaction reference id. The other ids here
        /// are plain longs and are always present.
        /// </summary>
        [DataMember]
        public long? TransactionReferenceId { get; set; }
    }
}
