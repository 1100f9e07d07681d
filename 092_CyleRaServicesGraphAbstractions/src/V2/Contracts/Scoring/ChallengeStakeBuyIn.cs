using Golf.Abstractions.Models.Money;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Contracts.Scoring
{
    /// <summary>
    /// The amount bought in to one challenge stake.
    /// </summary>
    [DataContract]
    public class ChallengeStakeBuyIn
    {
        [DataMember]
        public long ChallengeStakeId { get; set; }

        [DataMember]
        public Money BuyInAmount { get; set; }
    }
}
