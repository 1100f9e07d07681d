/*
 * Pairs a privacy flag with a relationship status; a new instance reads as not private and
 * NoRelationship.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V1.Models.Customer
{
    [DataContract]
    public class RelationshipInfo
    {
        [DataMember]
        public bool IsPrivate { get; set; }

        [DataMember]
        public RelationshipStatus RelationshipStatus { get; set; }
    }
}
