/*
 * Tracks a player's scoring in a division entry as 1, 2 or 3, stored in a byte, with extra names
 * mapped onto those three values.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Competition
{
    [DataContract]
    public enum CompetitionDivisionEntryPlayerRoundStatus : byte
    {
        [EnumMember]
        NoScorecard = 1,

        [EnumMember]
        ScoringInProgress = 2,

        [EnumMember]
        ScoringComplete = 3,

        // Names the app uses for the members above.
        [EnumMember]
        Ready = NoScorecard,
        [EnumMember]
        InProgress = ScoringInProgress,
        [EnumMember]
        Finalized = ScoringComplete,
        /// <summary>
        /// Finalized, Completed and Submitted all equal ScoringComplete, so a stored 3 cannot tell
        /// them apart.
        /// </summary>
        [EnumMember]
        Completed = ScoringComplete,
        [EnumMember]
        Submitted = ScoringComplete
    }
}
