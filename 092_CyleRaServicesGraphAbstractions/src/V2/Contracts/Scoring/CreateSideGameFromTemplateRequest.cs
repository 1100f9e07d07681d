/*
 * Asks for a side game built from a template variant, with the handicap percentage to apply.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Contracts.Scoring
{
    [DataContract]
    public class CreateSideGameFromTemplateRequest
    {
        /// <summary>
        /// Marked obsolete, yet as a data member it stays in the serialized contract.
        /// </summary>
        [DataMember]
        [System.Obsolete()]
        public int? SharedScorecardId { get; set; }

        [DataMember]
        public int SideGameTemplateVariantId { get; set; }

        [DataMember]
        public byte HandicapPercentage { get; set; }
    }
}
