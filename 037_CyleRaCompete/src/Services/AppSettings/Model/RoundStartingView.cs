namespace CyleRa.Compete.Services.AppSettings.Model
{
    /// <summary>
    /// The view an active round opens on: the scores and games screen, or round scoring.
    /// </summary>
    public enum RoundStartingView
    {
        ScoreView,
        ScoresGames
    }
}
