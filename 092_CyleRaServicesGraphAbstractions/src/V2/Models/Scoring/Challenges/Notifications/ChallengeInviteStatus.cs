using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.Challenges.Notifications
{

    /// <summary>
    /// The numbers used are 0, 1, 3 and 4. Keep them fixed because they are wire values.
    /// </summary>
    [DataContract]
    public enum ChallengeInviteStatus
    {
        /// <summary>
        /// A sent status indicates an invite has been sent.
        /// </summary>
        [EnumMember]
        Sent = 0,

        /// <summary>
        /// An accepted status indicates the player has accepted an invite.
        /// </summary>
        [EnumMember]
        Accepted = 1,

        /// <summary>
        /// A declined status indicates the player has declined an invite.
        /// </summary>
        [EnumMember]
        Declined = 3,

        /// <summary>
        /// Indicates all stake holes have been completed and all players accepted.
        /// </summary>
        [EnumMember]
        Completed = 4,

        // Names the app uses for the members above.
        [EnumMember]
        Invited = Sent
    }
}
