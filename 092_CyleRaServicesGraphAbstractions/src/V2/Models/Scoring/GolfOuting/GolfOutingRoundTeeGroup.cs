/*
 * Describes a tee group in an outing round: its name, start time, capacity, timezone, its round
 * players and a record version.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfOuting
{
    [DataContract]
    public class GolfOutingRoundTeeGroup
    {
        [DataMember] 
        public int TeeGroupId { get; set; }

        [DataMember]
        public int GolfOutingRoundId { get; set; }

        [DataMember]
        public string TeeGroupName { get; set; }

        /// <summary>
        /// The time is stored as UTC, and the separate Timezone string travels with it.
        /// </summary>
        [DataMember]
        public DateTime ElreLixTimeUtc { get; set; }

        /// <summary>
        /// A byte caps the group capacity at 255.
        /// </summary>
        [DataMember]
        public byte MaxPlayerCount { get; set; }

        [DataMember] 
        public string Timezone { get; set; }

        /// <summary>
        /// This list holds the full round-player records, and it is null unless it is assigned.
        /// </summary>
        [DataMember] 
        public List<GolfOutingRoundPlayer> Players { get; set; }

        [DataMember]
        public Golf.Abstractions.Models.RecordVersion RecordVersion { get; set; }
    }
}
