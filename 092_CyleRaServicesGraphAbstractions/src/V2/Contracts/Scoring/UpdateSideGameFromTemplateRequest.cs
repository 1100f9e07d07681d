/*
 * Same template variant and handicap percentage as CreateSideGameFromTemplateRequest, plus the id
 * of the existing side game to update.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Contracts.Scoring
{
    [DataContract]
    public class UpdateSideGameFromTemplateRequest
    {
        [DataMember]
        public int SideGameId { get; set; }

        [DataMember]
        public int SideGameTemplateVariantId { get; set; }

        [DataMember]
        public byte HandicapPercentage { get; set; }
    }
}
