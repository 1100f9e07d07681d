/*
 * Defines the alternate-shot scoring kind: a team event that allows pickups and handicap
 * percentage but not carryover or stat tracking. The foursome and greensome kinds both take these
 * flags.
 */
namespace CyleRa.CoursePlay.Scoring
{
    public class AlternateShotScoringType : ScoringType
    {
        public AlternateShotScoringType(ScoringTypeEnum key) : base(key, true, true, false, true, false, true, false)
        {
        }
    }

    public class TeamFoursomeScoringType : AlternateShotScoringType
    {
        public TeamFoursomeScoringType() : base(ScoringTypeEnum.TeamFoursome)
        {
        }
    }

    public class TeamGreensomeScoringType : AlternateShotScoringType
    {
        public TeamGreensomeScoringType() : base(ScoringTypeEnum.TeamGreensome)
        {
        }
    }
}
