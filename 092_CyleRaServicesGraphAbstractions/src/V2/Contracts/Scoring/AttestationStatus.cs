using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Contracts.Scoring
{
    /// <summary>
    /// Result of another player attesting to a score; it only records the attestation.
    /// </summary>
    [DataContract]
    public enum AttestationStatus
    {
        /// <summary>
        /// Approved status indicates that the attestee is stating the player's score is accurate
        /// </summary>
        [EnumMember]
        Approve = 1,
        /// <summary>
        /// Correction required status indicates that the attestee is stating the score is not accurate
        /// Note: Attestation alone does not constitute a score change. Another service must handle
        /// the score change
        /// </summary>
        [EnumMember]
        CorrectionRequired = 2
    }
}
