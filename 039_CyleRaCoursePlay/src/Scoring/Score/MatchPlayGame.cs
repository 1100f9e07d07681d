/*
 * Two-player match play. Initialize records the pickups flag, runs the individual setup, then
 * rebases course handicaps so the lower one becomes zero. The stroke-type query passes the stored
 * pickups flag to the base query.
 */
using System.Collections.Generic;
using System.Linq;

namespace CyleRa.CoursePlay.Scoring.Score
{
    public class MatchPlayGame : IndividualGame
    {
        public override int MinPlayerCount => 2;
        public override int MaxPlayerCount => 2;

        protected bool IsAllowPickups { get; set; }

        public virtual void Initialize(IList<IHoleInfo> holeList, IList<IPlayer> playerList, ISlopeInfo slopeInfo,
            bool isAllowPickups = true, StatTracking statTracking = null, bool useHandicapScoring = false, int? handicapPercentage = 100)
        {
            IsAllowPickups = isAllowPickups;
            Initialize(holeList, playerList, slopeInfo, statTracking, useHandicapScoring, handicapPercentage);
            // Must come after the setup call, since it reads and rewrites CourseHandicapsPerId.
            AdjustHandicaps();
        }

        protected virtual void AdjustHandicaps()
        {
            // Subtracts the lowest handicap from every entry. Handicaps of 18 and 12 become 6 and
            // 0, keeping the gap of 6.
            var lowerCourseHandicap = GetLowerCourseHandicap();
            // Keys are copied into a list before the loop writes back into the dictionary.
            var playerIds = CourseHandicapsPerId.Keys.ToList();

            foreach (var playerId in playerIds)
                CourseHandicapsPerId[playerId] = CourseHandicapsPerId[playerId] - lowerCourseHandicap;
        }

        protected virtual int GetLowerCourseHandicap()
        {
            // First throws InvalidOperationException when there are no entries.
            return CourseHandicapsPerId.OrderBy(p => p.Value).First().Value;
        }

        public virtual IList<StrokeType> GetPossibleStrokeTypesPerHole(int holeNumber, int maxStrokesCount = 12)
        {
            return base.GetPossibleStrokeTypesPerHole(holeNumber, maxStrokesCount, IsAllowPickups);
        }
    }
}
