namespace CyleRa.Compete.Services.ScoringEngine.Models
{
    /// <summary>
    /// Starts at 1. ScoringNotPermitted is 3 here and in CompetitionError, but the two are distinct
    /// types.
    /// </summary>
    public enum ScorecardError : byte
    {
        ViewFailed = 1,
        ScoreUpdateFailed = 2,
        ScoringNotPermitted = 3,
        FinalizeFailed = 4,
        RoundNotFound = 5,
        // Names the callers use for the members above.
        UpdateFailed = ScoreUpdateFailed,
        FinalizeScorecardFailed = FinalizeFailed,
        SubmitScoreFailed = FinalizeFailed
    }
}
