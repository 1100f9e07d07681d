using CyleRa.Compete.Services.ScoringEngine.Models;

namespace CyleRa.Compete.WatchApp.Core.Models
{
    /// <summary>
    /// The phone's round game as the watch receives it.
    /// </summary>
    public class WatchRoundGame : RoundGame
    {
        public WatchRoundGame()
        {
        }

        public WatchRoundGame(RoundGame roundGame)
        {
            if (roundGame == null) return;

            GolfCourse = roundGame.GolfCourse;
            HoleFeatures = roundGame.HoleFeatures;
            PlayerRounds = roundGame.PlayerRounds;
            SideGames = roundGame.SideGames;
            Challenges = roundGame.Challenges;
            Competition = roundGame.Competition;
        }
    }
}
