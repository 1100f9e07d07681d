/*
 * One stage of a template variant with its order, name, handicap percentage and per-hole settings.
 * The casual play stage has the same stage fields and adds a status and the game id.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.SideGame
{
    [DataContract]
    public class SideGameTemplateVariantStage
    {
        [DataMember]
        public int Order { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public byte HandicapPercentage { get; set; }

        [DataMember]
        public List<SideGameTemplateVariantStageHole> HoleSettings { get; set; }
    }
}
