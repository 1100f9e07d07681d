using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.SharedScorecard
{
    /// <summary>
    /// Values skip numbers (1, 3, 5), so keep them as written.
    /// </summary>
    [DataContract]
    public enum SharedScorecardGameStatus : byte
    {
        [EnumMember] NotStarted = 1,
        [EnumMember] InProgress = 3,
        [EnumMember] ScoringCompleted = 5,

        // Names the app uses for the members above.
        [EnumMember]
        ScoringComplete = ScoringCompleted
    }
}
