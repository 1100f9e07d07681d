namespace CyleRa.Compete.Services.CoursePlay.Interfaces
{
    /// <summary>
    /// A round's scorecard together with its side games and challenges.
    /// </summary>
    public interface IScoresGamesProvider : IRoundScorecardProvider, IGamesChallengesProvider
    {
    }
}
