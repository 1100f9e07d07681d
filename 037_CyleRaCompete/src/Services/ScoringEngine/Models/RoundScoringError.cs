namespace CyleRa.Compete.Services.ScoringEngine.Models
{
    /// <summary>
    /// Numbering starts at 1, so the default value 0 matches no named error.
    /// </summary>
    public enum RoundScoringError : byte
    {
        NoPlayerRound = 1,
        ExistingPlayerRound = 2,
        StartPlayerRound = 3,
        EndPlayerRound = 4,
        UpdatePlayerRound = 5
    }
}
