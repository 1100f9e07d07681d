/*
 * One player in a stake: the customer profile, that player's status within the stake, and the golf
 * outing player id.
 */
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.Challenges
{
    [DataContract]
    public class ChallengeStakePlayer
    {
        [DataMember]
        public CustomerProfileMicroSummary CustomerProfile { get; set; }

        [DataMember]
        public ChallengeStakePlayerStatus ChallengeStakePlayerStatus { get; set; }

        [DataMember]
        public int GolfOutingPlayerId { get; set; }
    }
}
