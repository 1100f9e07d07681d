/*
 * Declares match play as a non-team kind that allows pickups, handicap percentage and stat
 * tracking.
 */
namespace CyleRa.CoursePlay.Scoring
{
    public class MatchPlayScoringType : ScoringType
    {
        public MatchPlayScoringType() : base(ScoringTypeEnum.MatchPlay, false, true)
        {
        }
    }
}
