/*
 * Relationship states; NoRelationship is 0, so any unset value reads as no relationship.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V1.Models.Customer
{
    [DataContract]
    public enum RelationshipStatus
    {
        [EnumMember]
        NoRelationship = 0,

        [EnumMember]
        Friends = 1,
    }
}
