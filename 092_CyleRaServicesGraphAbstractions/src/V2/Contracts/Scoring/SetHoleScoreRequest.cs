/*
 * Wraps a list of per-hole entries, each a SetPlayerRoundHole, to set on a round.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Contracts.Scoring
{
    [DataContract]
    public class SetHoleScoreRequest
    {
        [DataMember]
        public List<SetPlayerRoundHole> HoleScores { get; set; }
    }
}
