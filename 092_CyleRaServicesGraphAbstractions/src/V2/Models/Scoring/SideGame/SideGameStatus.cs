namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.SideGame
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Identifies the level of completeness for a side game.
    /// </summary>
    [DataContract]
    public enum SideGameStatus : byte
    {
        /// <summary>
        /// Side game is active and results are being tracked.
        /// </summary>
        [EnumMember]
        Active = 1,

        /// <summary>
        /// Side game was cancelled and will no longer track results.
        /// </summary>
        [EnumMember]
        Cancelled = 2,
    }
}
