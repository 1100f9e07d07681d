/*
 * Adds a pickups flag to team games. Initialize stores the flag and then runs the team setup. The
 * two-argument stroke-type query passes the stored flag to the base query.
 */
using System.Collections.Generic;

namespace CyleRa.CoursePlay.Scoring.Score
{
    public abstract class AllowPickupsTeamGame : TeamGame
    {
        protected bool IsAllowPickups { get; set; }

        public void Initialize(IList<IHoleInfo> holeList, IList<ITeam> teamList, ISlopeInfo slopeInfo,
            bool isAllowPickups = true, StatTracking statTracking = null, bool useHandicapScoring = false,
            int? handicapPercentage = 100)
        {
            IsAllowPickups = isAllowPickups;
            // This call resolves to TeamGame's six-parameter overload because its fourth argument
            // is a StatTracking, not a bool.
            Initialize(holeList, teamList, slopeInfo, statTracking, useHandicapScoring, handicapPercentage);
        }

        public virtual IList<StrokeType> GetPossibleStrokeTypesPerHole(int holeNumber, int maxStrokesCount = 12)
        {
            return base.GetPossibleStrokeTypesPerHole(holeNumber, maxStrokesCount, IsAllowPickups);
        }
    }
}
