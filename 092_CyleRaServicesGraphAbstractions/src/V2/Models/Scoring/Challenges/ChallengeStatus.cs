using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.Challenges
{
    /// <summary>
    /// Lifecycle of a challenge. Replaced means a newer challenge supersedes this one, and
    /// SideGameCancelled applies only to side games.
    /// </summary>
    [DataContract]
    public enum ChallengeStatus
    {
        /// <summary>
        /// A pending status indicates the challenge is still active and not yet complete.
        /// </summary>
        [EnumMember]
        Pending = 1,

        /// <summary>
        /// A cancelled status indicates the challenge was cancelled. 
        /// This could occur as a result of a single player in the challenge cancelling.
        /// </summary>
        [EnumMember]
        Cancelled = 2,

        /// <summary>
        /// A completed status indicates the challenge is over and the winner can be determined.
        /// </summary>
        [EnumMember]
        Completed = 3,

        /// <summary>
        /// A replaced status indicates the challenge was replaced with an updated challenge.
        /// </summary>
        [EnumMember]
        Replaced = 4,

        /// <summary>
        /// A side game cancelled status indicates that 1 or more players dropped out of the side game.
        /// Could occur due to needed additional players not joining in. This status is only applicable
        /// for side game challenges.
        /// </summary>
        [EnumMember]
        SideGameCancelled = 5,

        // Names the app uses for the members above.
        [EnumMember]
        InProgress = Pending,
        [EnumMember]
        Concluded = Completed,

        [EnumMember]
        BankRollReturned = 6,

        [EnumMember]
        Open = 7
    }
}
