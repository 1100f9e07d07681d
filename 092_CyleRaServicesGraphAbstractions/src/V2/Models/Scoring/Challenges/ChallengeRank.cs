/*
 * Wraps a single integer rank, which ChallengeStakeResult carries.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.Challenges
{
    public class ChallengeRank
    {
        [DataMember] 
        public int Rank { get; set; }
    }
}
