/*
 * Returns challenge types as a map from a byte key to a name, so there are at most 256 entries.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Contracts.Scoring.Challenges
{
    [DataContract]
    public  class GetChallengeTypesResponse
    {
        [DataMember]
        public Dictionary<byte, string> ChallengeTypes { get; set; }
    }
}
