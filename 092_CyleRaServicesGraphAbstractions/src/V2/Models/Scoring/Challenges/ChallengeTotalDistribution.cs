/*
 * Totals for one player across a challenge: winnings, losses, net, amount received and amount paid
 * out. It also lists the recipients, each with an AmountOwed.
 */
using Golf.Abstractions.Models.Money;
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.Challenges
{
    [DataContract]
    public class ChallengeTotalDistribution
    {
        [DataMember]
        public CustomerProfileMicroSummary CustomerDetails { get; set; }

        [DataMember]
        public int GolfOutingPlayerId { get; set; }

        [DataMember]
        public Money TotalChallengeWinnings { get; set; }

        [DataMember]
        public Money TotalChallengeLoss { get; set; }

        [DataMember]
        public Money NetTotal { get; set; }

        [DataMember]
        public Money Received { get; set; }

        [DataMember]
        public Money PaidOut { get; set; }

        [DataMember]
        public List<ChallengeRecipient> Recipients { get; set; }
    }
}
