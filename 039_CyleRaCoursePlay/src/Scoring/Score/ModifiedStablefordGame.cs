/*
 * Stableford game that adds nothing to StablefordGame.
 */
namespace CyleRa.CoursePlay.Scoring.Score
{
    public class ModifiedStablefordGame : StablefordGame
    {

    }
}
