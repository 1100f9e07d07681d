/*
 * Abstract shared shape of a customer sent over a data contract: name, avatar, identifiers, type,
 * gender, relationship and an identity-verified flag. The KnownType list lets
 * DataContractSerializer resolve the three profile subclasses when a member is declared as
 * CustomerBase.
 */
using System;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V1.Models.Customer
{
    [DataContract]
    [KnownType(typeof(CustomerProfileDetail))]
    [KnownType(typeof(CustomerProfileSummary))]
    [KnownType(typeof(CustomerProfileMicroSummary))]
    public abstract class CustomerBase
    {
        [DataMember]
        public string FirstName { get; set; }
        [DataMember]
        public string LastName { get; set; }
        [DataMember]
        public string AvatarUri { get; set; }
        [DataMember]
        public Guid CustomerId { get; set; }
        [DataMember]
        public CustomerType CustomerType { get; set; }
        [DataMember]
        public Gender Gender { get; set; }
        [DataMember]
        public RelationshipInfo Relationship { get; set; } = null;
        [DataMember]
        public bool VerifiedIdentity { get; set; }
    }
}
