/*
 * Sets the attestation status of a player round with optional notes; only the status carries
 * Required.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Contracts.Scoring
{
    [DataContract]
    public class PlayerRoundAttestationRequest
    {
        [DataMember]
        [Required]
        public AttestationStatus AttestationStatus { get; set; }

        [DataMember]
        public string Notes { get; set; }
    }

}
