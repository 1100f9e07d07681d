/*
 * Wraps a relationship type, sent under the wire name "Data", with exception and privacy flags.
 */
using System.Runtime.Serialization;

namespace Cylera.Social.Model
{
    [DataContract]
    public class ProfileRelationship
    {
        [DataMember(Name ="Data")]
        public ProfileRelationshipType Type { get; set; }
        [DataMember]
        public bool IsException { get; set; }
        [DataMember]
        public bool IsPrivate { get; set; }
    }
}
