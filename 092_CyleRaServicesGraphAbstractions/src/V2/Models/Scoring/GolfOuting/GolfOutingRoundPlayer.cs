/*
 * Extends an outing player with per-round data: round id, round status, tee-group ids, player
 * round id, reservation id and a record version. All inherited player members serialize along with
 * these.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfOuting
{
    [DataContract]
    public class GolfOutingRoundPlayer 
        : GolfOutingPlayer
    {
        [DataMember]
        public int GolfOutingRoundId { get; set; }
        
        [DataMember]
        public GolfOutingRoundPlayerStatus RoundPlayerStatus { get; set; }
        
        /// <summary>
        /// This is nullable, so a player can belong to the round before a tee group is assigned.
        /// </summary>
        [DataMember]
        public int? GolfOutingRoundTeeGroupId { get; set; }

        [DataMember]
        public int? PlayerRoundId { get; set; }

        /// <summary>
        /// The record version is carried with each round player.
        /// </summary>
        [DataMember]
        public Golf.Abstractions.Models.RecordVersion RecordVersion { get; set; }
        [DataMember]
        public long? CyleRaReservationId { get; set; }
        [DataMember]
        public int? TeeGroupId { get; set; }
    }
}
