/*
 * Stroke play: individual, with no pickups or carryover, but allowing handicap percentage and stat
 * tracking.
 */
namespace CyleRa.CoursePlay.Scoring
{
    public class StrokePlayScoringType : ScoringType
    {
        public StrokePlayScoringType() : base(ScoringTypeEnum.StrokePlay, false, false, false, false, false, true, true)
        {
        }
    }
}
