/*
 * Abstract base for every kind of invite, holding the invitee, status, type, timestamps and
 * senders. The KnownType attributes name the three derived invites. They let
 * DataContractSerializer write and read a CompetitionInvite, SharedScorecardInvite or
 * GolfOutingInvite wherever an InviteBase is declared, so a new subclass needs a known-type
 * registration as well.
 */
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition.CompetitionInvite;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.SharedScorecard;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfOuting;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Invite
{
    [DataContract]
    [KnownType(typeof(CompetitionInvite))]
    [KnownType(typeof(SharedScorecardInvite))]
    [KnownType(typeof(GolfOutingInvite))]
    public abstract class InviteBase
    {
        [DataMember]
        public int InviteId { get; set; }

        [DataMember]
        public CustomerProfileMicroSummary InviteeCustomer { get; set; }

        [DataMember]
        public string InviteeEmail { get; set; }

        /// <summary>
        /// Nullable, unlike the created and modified times, which read DateTime.MinValue when never
        /// assigned.
        /// </summary>
        [DataMember]
        public DateTime? ExpiresOnDateTimeUtc { get; set; }

        [DataMember]
        public InviteStatus Status { get; set; }

        [DataMember]
        public InviteType InviteType { get; set; }

        [DataMember]
        public DateTime CreatedOnUtc { get; set; }

        [DataMember]
        public DateTime ModifiedOnUtc { get; set; }

        /// <summary>
        /// A list, so one invite can record several senders, each with its own time and flags.
        /// </summary>
        [DataMember] 
        public List<InviteSender> SentBy { get; set; } 
    }
}
