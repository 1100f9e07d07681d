namespace CyleRa.Compete.WatchApp.Core.Models
{
    /// <summary>
    /// What a message between the phone and the watch is about.
    /// </summary>
    public enum CommandType
    {
        AccountUpdate = 1,
        RoundGameUpdate,
        RoundGameState,
        RoundGameStart,
        RoundGameEnd,
        ScoreUpdate,
        CompetitionDetails,
        CompetitionLeaderboard,
    }
}
