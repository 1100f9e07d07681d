/*
 * Alternate-shot game whose default handicap percentage is 50.
 */
namespace CyleRa.CoursePlay.Scoring.Score
{
    public class FoursomeAlternateShotGame : AlternateShotGame
    {
        protected override int HandicapPercentageDefault => 50;
    }
}
