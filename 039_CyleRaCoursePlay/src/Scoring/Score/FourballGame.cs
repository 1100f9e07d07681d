/*
 * Team game for three or four players, with the pickups option.
 */
namespace CyleRa.CoursePlay.Scoring.Score
{
    public class FourballGame : AllowPickupsTeamGame
    {
        public override int MinPlayerCount => 3;
        public override int MaxPlayerCount => 4;
    }
}
