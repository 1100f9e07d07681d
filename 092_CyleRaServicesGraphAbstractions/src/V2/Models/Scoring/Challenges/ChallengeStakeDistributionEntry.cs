/*
 * Ties one stake, by ChallengeStakeId, to a customer and the net amount distributed to them for
 * that stake, held as Money.
 */
using Golf.Abstractions.Models.Money;
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.Challenges
{
    [DataContract]
    public class ChallengeStakeDistributionEntry
    {
        [DataMember]
        public long ChallengeStakeId { get; set; }

        [DataMember]
        public Money NetDistribution { get; set; }

        [DataMember]
        public CustomerProfileMicroSummary CustomerDetails { get; set; }
    }
}
