/*
 * Skins kinds never allow pickups or alternate shot, and always enable skins, carryover, handicap
 * percentage and stat tracking. The individual and team variants differ only in the team flag.
 */
namespace CyleRa.CoursePlay.Scoring
{
    public class SkinsScoringType : ScoringType
    {
        public SkinsScoringType(ScoringTypeEnum key, bool isTeam) : base(key, isTeam, false, true, false, true, true, true)
        {
        }
    }

    public class IndividualSkinsScoringType : SkinsScoringType
    {
        public IndividualSkinsScoringType() : base(ScoringTypeEnum.IndividualSkins, false)
        {
        }
    }

    public class TeamSkinsScoringType : SkinsScoringType
    {
        public TeamSkinsScoringType() : base(ScoringTypeEnum.TeamSkins, true)
        {
        }
    }
}
