/*
 * Individual stroke-play game for one to four players.
 */
namespace CyleRa.CoursePlay.Scoring.Score
{
    public class StrokePlayGame : IndividualGame
    {
        public override int MinPlayerCount => 1;
        public override int MaxPlayerCount => 4;
    }
}
