/*
 * Template summary that adds the template's variants, each linked back to it by
 * SideGameTemplateId.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.SideGame
{
    [DataContract]
    public class SideGameTemplateSummary : SideGameTemplateBase
    {
        [DataMember]
        public List<SideGameTemplateVariantSummary> SideGameTemplateVariants { get; set; }
    }
}
