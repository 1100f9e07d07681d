/*
 * Serializable attestation on one player round: the round id, a customer profile micro summary, an
 * AttestationStatus value from the scoring contracts and free-text notes.
 */
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;
using CyleRa.Services.Graph.Abstractions.V2.Contracts.Scoring;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound
{
    [DataContract]
    public class PlayerRoundAttestation
    {
        [DataMember]
        public int PlayerRoundId { get; set; }

        [DataMember]
        public CustomerProfileMicroSummary CustomerProfileSummary { get; set; }

        [DataMember]
        public AttestationStatus AttestationStatus { get; set; }

        [DataMember]
        public string Notes { get; set; }
    }
}
