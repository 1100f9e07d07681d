using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Contracts.Scoring
{
    /// <summary>
    /// The buy-in placed on one leader board of a casual play side game.
    /// </summary>
    [DataContract]
    public class CasualPlaySideGameChallengeStake
    {
        [DataMember]
        public int SideGameLeaderBoardId { get; set; }

        [DataMember]
        public decimal BuyInAmount { get; set; }
    }
}
