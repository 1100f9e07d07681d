/*
 * One payout recipient: the customer, the amount owed as Money, and a golf outing player id that
 * reads 0 when unset.
 */
using Golf.Abstractions.Models.Money;
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.Challenges
{
    [DataContract]
    public class ChallengeRecipient
    {
        [DataMember]
        public CustomerProfileMicroSummary CustomerDetails { get; set; }

        [DataMember] 
        public Money AmountOwed { get; set; }

        [DataMember] 
        public int GolfOutingPlayerId { get; set; } 
    }
}
