/*
 * Wraps the list of challenge results that payout generation works from.
 */
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.Challenges;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Contracts.Scoring
{
    [DataContract]
    public class GenerateChallengePayoutRequests
    {
        [DataMember]
        public List<ChallengeResult> ChallengeResults { get; set; }
    }
}
