using Golf.Abstractions.Models.Money;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Contracts.Scoring
{
    /// <summary>
    /// A request to create a challenge on a casual play side game with its stakes.
    /// </summary>
    [DataContract]
    public class CreateCasualPlaySideGameChallengeRequest
    {
        [DataMember]
        public int SideGameId { get; set; }

        [DataMember]
        public string Title { get; set; }

        [DataMember]
        public CurrencyCode CurrencyCode { get; set; }

        [DataMember]
        public CasualPlaySideGameChallengeStake[] Stakes { get; set; }
    }
}
