using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.SharedScorecard
{
    /// <summary>
    /// Values skip numbers (1, 3, 5), so keep them as written.
    /// </summary>
    [DataContract]
    public enum SharedScorecardGameStatus : byte
    {
        NotStarted = 1,
        InProgress = 3,
        ScoringCompleted = 5,

        // Names the app uses for the members above.
        [EnumMember]
        ScoringComplete = ScoringCompleted
    }
}
