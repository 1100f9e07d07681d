/*
 * One sender entry on an invite: who sent it and when, plus two separate flags, Suppressed and
 * Revoked, which can both be true at once.
 */
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;
using System;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Invite
{
    [DataContract]
    public class InviteSender
    {
        [DataMember]
        public CustomerProfileMicroSummary Customer { get; set; }

        [DataMember]
        public DateTime CreatedOnUtc { get; set; }

        [DataMember]
        public bool Suppressed { get; set; }

        [DataMember]
        public bool Revoked { get; set; }
    }
}
