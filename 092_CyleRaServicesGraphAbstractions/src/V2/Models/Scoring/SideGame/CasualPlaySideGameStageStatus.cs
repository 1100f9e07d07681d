namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.SideGame
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Identifies the level of completeness for a card's side game round submission.
    /// </summary>
    [DataContract]
    public enum CasualPlaySideGameStageStatus
    {
        /// <summary>
        /// Side game is active but round submission has not been started.
        /// </summary>
        [EnumMember]
        NotStarted = 1,

        /// <summary>
        /// Round submission is in progress.
        /// </summary>
        [EnumMember]
        InProgress = 2,

        /// <summary>
        /// Round submission is complete.
        /// </summary>
        [EnumMember]
        Complete = 3,
    }
}
