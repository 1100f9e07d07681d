/*
 * Variant summary that adds stage names in a dictionary keyed by int, rather than full
 * SideGameTemplateVariantStage records.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.SideGame
{
    [DataContract]
    public class SideGameTemplateVariantSummary : SideGameTemplateVariantBase
    {
        [DataMember]
        public Dictionary<int, string> StageNames { get; set; }
    }
}
