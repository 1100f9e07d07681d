/*
 * Individual Stableford game for two to four players.
 */
namespace CyleRa.CoursePlay.Scoring.Score
{
    public class StablefordGame : IndividualGame
    {
        public override int MinPlayerCount => 2;
        public override int MaxPlayerCount => 4;
    }
}
