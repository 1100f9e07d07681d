/*
 * Lists the challenge stake ids whose buy-ins are to be cancelled; validation rejects a null list
 * and asks for at least one id.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Contracts.Scoring.Challenges
{
    [DataContract]
    public class CancelChallengeStakeBuyInRequest
    {
        [DataMember]
        [Required]
        [MinLength(1)]
        public List<long> ChallengeStakeIds { get; set; }
    }
}
