using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.Challenges.ChallengesEvent
{
    /// <summary>
    /// Events raised as challenge invites are sent and answered.
    /// </summary>
    [DataContract]
    public enum ChallengeInviteEventType
    {
        /// <summary>
        /// An invite event type. A new invite has been created.
        /// </summary>
        [EnumMember]
        Invite = 1,
        /// <summary>
        /// An accepted event type. An invitee has accepted an invite
        /// </summary>
        [EnumMember]
        Accepted = 2,
        /// <summary>
        /// A declined event type. An invitee has declined an invite
        /// </summary>
        [EnumMember]
        Declined = 3,
        /// <summary>
        /// A completed event type. All invitees have responded.
        /// </summary>
        [EnumMember]
        Completed = 4
    }
}
