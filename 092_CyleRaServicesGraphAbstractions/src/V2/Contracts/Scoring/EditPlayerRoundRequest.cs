using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Contracts.Scoring
{
    /// <summary>
    /// Most members are nullable so they can be left out. StartingHole is a plain byte, so leaving
    /// it out sends 0, meaning no designated starting hole.
    /// </summary>
    [DataContract]
    public class EditPlayerRoundRequest
    {
        [DataMember]
        public string DisplayName { get; set; }

        [DataMember]
        public string TeeMarker { get; set; }

        [DataMember]
        public DateTime? TeeTimeUtc { get; set; }

        /// <summary>
        /// Unlike on creation, no Range attribute limits this percentage.
        /// </summary>
        [DataMember]
        public byte? HandicapPercentage { get; set; }

        [DataMember]
        public float? PlayerHandicap { get; set; }

        [DataMember]
        public string Notes { get; set; }

        [DataMember]
        public Gender? Gender { get; set; }
        /// <summary>
        ///     The primary email address of the user linked to the player round.
        /// </summary>
        [DataMember]
        public string PlayerEmailAddress { get; set; }

        [DataMember]
        public RoundType? RoundTypeId { get; set; }

        /// <summary>
        /// The 1 indexed hole the round started on. 0 if the round does not have a designated starting hole.
        /// </summary>
        [DataMember]
        [Range(0, 18)]
        public byte StartingHole { get; set; }
    }
}
