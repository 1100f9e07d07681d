/*
 * Carries the ids of the challenge stakes to dismiss; no validation attributes are applied.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Contracts.Scoring
{
    [DataContract]
    public class DismissChallengeStakesRequest
    {
        [DataMember] public List<long> ChallengeStakeIds { get; set; }
    }
}
