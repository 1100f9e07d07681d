/*
 * Fourball: a team kind that allows pickups and takes the short constructor's defaults.
 */
namespace CyleRa.CoursePlay.Scoring
{
    public class TeamFourballScoringType : ScoringType
    {
        public TeamFourballScoringType() : base(ScoringTypeEnum.TeamFourball, true, true)
        {
        }
    }
}
