using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Contracts.Scoring
{
    /// <summary>
    /// Buys in to one or more stakes of a challenge.
    /// </summary>
    [DataContract]
    public class BuyInChallengeStakesRequest
    {
        [DataMember] public List<ChallengeStakeBuyIn> ChallengeStakeBuyIns { get; set; }
    }
}
