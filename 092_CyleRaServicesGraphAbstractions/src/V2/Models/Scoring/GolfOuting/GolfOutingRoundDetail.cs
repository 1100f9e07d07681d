using System.Collections.Generic;
using System.Runtime.Serialization;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfOuting
{
    /// <summary>
    /// Adds to the summary the player rounds relevant to the caller.
    /// </summary>
    [DataContract]
    public class GolfOutingRoundDetail : GolfOutingRoundSummary
    {
        /// <summary>
        /// Used for presenting scorecard cards (PlayerRound) that apply to the calling player.
        /// This list includes the player's round as well as any rounds where the player is the target
        /// of an ongoing challenge match.
        /// </summary>
        [DataMember]
        public List<PlayerRoundDetail> PlayerRounds { get; set; }
    }
}
