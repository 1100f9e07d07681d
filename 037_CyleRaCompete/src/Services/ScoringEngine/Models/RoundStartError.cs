namespace CyleRa.Compete.Services.ScoringEngine.Models
{
    /// <summary>
    /// Values run implicitly from 0 to 4, so GolfCourseData equals the enum default.
    /// </summary>
    public enum RoundStartError : byte
    {
        GolfCourseData,
        PlayerRound,
        SideGames,
        Challenges,
        LinkCompetition
    }
}
