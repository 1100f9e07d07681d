/*
 * Stableford kinds are non-team with no pickups. They take the short constructor's defaults, with
 * no skins, alternate shot or carryover, but with handicap percentage and stat tracking allowed.
 */
namespace CyleRa.CoursePlay.Scoring
{
    public class StablefordScoringType : ScoringType
    {
        public StablefordScoringType(ScoringTypeEnum key) : base(key, false, false)
        {
        }
    }

    public class StandardStablefordScoringType : StablefordScoringType
    {
        public StandardStablefordScoringType() : base(ScoringTypeEnum.StandardStableford)
        {
        }
    }

    public class ModifiedStablefordScoringType : StablefordScoringType
    {
        public ModifiedStablefordScoringType() : base(ScoringTypeEnum.ModifiedStableford)
        {
        }
    }
}
