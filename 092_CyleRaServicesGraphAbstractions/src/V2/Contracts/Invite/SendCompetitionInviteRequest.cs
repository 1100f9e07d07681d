using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Contracts.Invite
{
    /// <summary>
    /// Invites customers by id and guests by email address to a competition.
    /// </summary>
    [DataContract]
    public class SendCompetitionInviteRequest
    {
        [DataMember]
        public int CompetitionId { get; set; }

        [DataMember]
        public List<Guid> CustomerIds { get; set; }

        [DataMember]
        public List<string> EmailAddresses { get; set; }
    }
}
