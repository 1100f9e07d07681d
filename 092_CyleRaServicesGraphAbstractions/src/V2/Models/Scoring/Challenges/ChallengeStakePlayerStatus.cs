using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.Challenges
{
    /// <summary>
    /// Per-player state in a challenge, from Pending through BoughtIn to PaidOut, with Revoked,
    /// Declined and Cancelled as terminal states.
    /// </summary>
    [DataContract]
    public enum ChallengeStakePlayerStatus : byte
    {
        /// <summary>
        /// A pending status indicates the player has yet to make any actions on a challenge.
        /// </summary>
        [EnumMember]
        Pending = 1,

        /// <summary>
        /// A revoked status indicates the challenger has removed the player from the challenge.
        /// </summary>
        [EnumMember]
        Revoked = 2,

        /// <summary>
        /// A declined status indicates the player has declined participation in the challenge.
        /// </summary>
        [EnumMember]
        Declined = 3,

        /// <summary>
        /// A cancelled status indicates the challenge was canceled either by a player or by the system.
        /// </summary>
        [EnumMember]
        Cancelled = 4,

        /// <summary>
        /// A bought in status indicates the player has made their fiscal contribution to participating in a challenge
        /// </summary>
        [EnumMember]
        BoughtIn = 5,

        /// <summary>
        /// A paid out status indicates the player has been compensated as part of a challenge, such as a side bet.
        /// </summary>
        [EnumMember]
        PaidOut = 6
    }
}
