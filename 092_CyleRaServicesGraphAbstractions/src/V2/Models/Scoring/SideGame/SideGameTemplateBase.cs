/*
 * Abstract contract for a side game template's shared fields: id, name, enabled flag, description,
 * icon URL and category. Its one KnownType registers SideGameTemplateSummary for base-typed
 * serialization.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.SideGame
{
    [DataContract]
    [KnownType(typeof(SideGameTemplateSummary))]
    public abstract class SideGameTemplateBase
    {
        [DataMember]
        public int SideGameTemplateId { get; set; }
        
        [DataMember]
        public string Name { get; set; }
        
        [DataMember]
        public bool Enabled { get; set; }
         
        [DataMember]
        public string Description { get; set; }
        
        [DataMember]
        public string IconUrl { get; set; }

        [DataMember]
        public SideGameCategory SideGameCategory { get; set; }
    }
}
