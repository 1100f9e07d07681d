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
        LinkCompetition,
        // Names the callers use for the members above.
        GetGolfCourseData = GolfCourseData,
        CreatePlayerRound = PlayerRound,
        CreateSideGame = SideGames,
        CreateSideGameChallenge = Challenges
    }
}
