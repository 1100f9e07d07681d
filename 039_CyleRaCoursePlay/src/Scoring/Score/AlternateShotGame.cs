using System.Collections.Generic;
using System.Linq;

namespace CyleRa.CoursePlay.Scoring.Score
{
    /// <summary>
    /// Alternate shot requires exactly four players, and handicaps are computed per team, not per
    /// player.
    /// </summary>
    public abstract class AlternateShotGame : AllowPickupsTeamGame
    {
        public override int MinPlayerCount => 4;
        public override int MaxPlayerCount => 4;

        /// <summary>
        /// Result is keyed by team id rather than player id.
        /// </summary>
        protected override Dictionary<int, int> GetAllCourseHandicaps()
        {
            var courseHandicaps = new Dictionary<int, int>();
            var teamIds = TeamIds;

            foreach (var teamId in teamIds)
            {
                var teamAveHandicap = GetTeamAveHandicap(teamId);
                var teamFairSlope = GetFairSlopePerTeam(teamId);
                // Example: handicaps 10 and 20 average 15.0, then go through
                // CalculateCourseHandicap with the team's slope.
                var handicap = CalculateCourseHandicap(teamAveHandicap, teamFairSlope);
                courseHandicaps[teamId] = handicap;
            }
            return courseHandicaps;
        }

        protected virtual double GetTeamAveHandicap(int teamId)
        {
            var group = PlayerPerTeamDistribution.Where(p => p.Value == teamId);
            // Sum of handicaps divided by member count; a team id always has at least one player,
            // so no zero division.
            return group.Sum(p => Players[p.Key].Handicap) / group.Count();
        }

        protected virtual int GetFairSlopePerTeam(int teamId)
        {
            var isFemaleIncluded =
                PlayerPerTeamDistribution.Where(p => p.Value == teamId)
                    .Any(p => Players[p.Key].Gender == ScoringGender.Female);
            // If any member is female the team uses the female slope; otherwise the male one.
            var teamFairSlope = GetSlope(isFemaleIncluded ? ScoringGender.Female : ScoringGender.Male);
            return teamFairSlope;
        }
    }
}
