/*
 * Notification payload for a challenge invite. It carries a title, the inviter, the invitees, an
 * invite status stored under the name Accepted, and the challenge and side game ids as longs.
 */
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.Challenges.Notifications
{
    [DataContract]
    public class ChallengeInvite
    {
        [DataMember]
        public string Title { get; set; }

        [DataMember]
        public CustomerProfileMicroSummary Inviter { get; set; }

        /// <summary>
        /// Despite the singular name, this holds a list of invitee profiles.
        /// </summary>
        [DataMember]
        public List<CustomerProfileMicroSummary> Invitee { get; set; }

        [DataMember]
        public ChallengeInviteStatus Accepted { get; set; }

        [DataMember]
        public long ChallengeId { get; set; }

        [DataMember]
        public long SideGameId { get; set; }
    }

    internal class ChallengeInviteReceived
    {
    }
}
