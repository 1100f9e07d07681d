/*
 * Alternate-shot game whose default handicap percentage is 40.
 */
namespace CyleRa.CoursePlay.Scoring.Score
{
    public class GreensomeAlternateShotGame : AlternateShotGame
    {
        protected override int HandicapPercentageDefault => 40;
    }
}
