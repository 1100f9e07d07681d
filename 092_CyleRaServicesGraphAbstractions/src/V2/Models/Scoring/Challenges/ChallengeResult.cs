/*
 * Bundles one Challenge with its per-player total distributions and per-stake results, so a caller
 * gets the whole outcome in one contract.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.Challenges
{
    [DataContract]
    public class ChallengeResult
    {
        [DataMember] 
        public Challenge Challenge { get; set; }

        [DataMember]
        public List<ChallengeTotalDistribution> TotalDistributions { get; set; }

        [DataMember]
        public List<ChallengeStakeResult> ChallengeStakeResults { get; set; }
    }
}
