/*
 * Serializable group of the outing, outing player, round and optional tee group ids that tie a
 * player round to an outing.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound
{
    [DataContract]
    public class GolfOutingInfo
    {
        [DataMember]
        public int GolfOutingId { get; set; }

        [DataMember]
        public int GolfOutingPlayerId { get; set; }

        [DataMember]
        public int GolfOutingRoundId { get; set; }

        [DataMember]
        public int? GolfOutingRoundTeeGroupId { get; set; }
    }
}
