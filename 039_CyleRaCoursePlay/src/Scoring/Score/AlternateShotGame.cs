/*
 * Scores alternate-shot team play, where each team plays one ball. Course handicaps are worked out
 * per team and keyed by team id: the members' mean handicap and a slope picked by gender go into
 * CalculateCourseHandicap. GetScorecard builds one GroupScoring per team from a single stroke
 * count per hole. It applies that team's handicap when handicap scoring is on. It names as winners
 * every member of each team with the lowest net total.
 */
using System.Collections.Generic;
using System.Linq;
using CyleRa.CoursePlay.Scoring.Score.Game;

namespace CyleRa.CoursePlay.Scoring.Score
{
    public abstract class AlternateShotGame : AllowPickupsTeamGame
    {
        public override int MinPlayerCount => 4;
        public override int MaxPlayerCount => 4;

        /// <summary>
        /// Replaces per-player handicaps with one entry per team id, and GetScorecard looks up
        /// CourseHandicapsPerId by team id to match.
        /// </summary>
        protected override Dictionary<int, int> GetAllCourseHandicaps()
        {
            var courseHandicaps = new Dictionary<int, int>();
            var teamIds = TeamIds;

            foreach (var teamId in teamIds)
            {
                var teamAveHandicap = GetTeamAveHandicap(teamId);
                var teamFairSlope = GetFairSlopePerTeam(teamId);
                var handicap = CalculateCourseHandicap(teamAveHandicap, teamFairSlope);
                courseHandicaps[teamId] = handicap;
            }
            return courseHandicaps;
        }

        /// <summary>
        /// The ids come from TeamIds, so the group has at least one member. Handicaps of 10 and 14
        /// give 12.
        /// </summary>
        protected virtual double GetTeamAveHandicap(int teamId)
        {
            var group = PlayerPerTeamDistribution.Where(p => p.Value == teamId);
            return group.Sum(p => Players[p.Key].Handicap) / group.Count();
        }

        /// <summary>
        /// The female slope is used if any member is female, otherwise the male slope. For example,
        /// a team of three men and one woman gets the female slope.
        /// </summary>
        protected virtual int GetFairSlopePerTeam(int teamId)
        {
            var isFemaleIncluded =
                PlayerPerTeamDistribution.Where(p => p.Value == teamId)
                    .Any(p => Players[p.Key].Gender == ScoringGender.Female);
            var teamFairSlope = GetSlope(isFemaleIncluded ? ScoringGender.Female : ScoringGender.Male);
            return teamFairSlope;
        }

        /// <summary>
        /// The team plays one ball: one GroupScoring per team, its hole score being the one
        /// scored for the first member that has one, and its net taken with the team's course
        /// handicap. The members of the teams with the lowest net total are the winners.
        /// </summary>
        public override BaseScorecard GetScorecard()
        {
            // Holes are ordered by number, so each team's HolesScoring and the card's Holes list
            // line up in the same order.
            var holes = Holes.Select(h => h.Value).OrderBy(h => h.HoleNumber).ToList();
            var teamsScoring = new List<GroupScoring>();
            foreach (var teamId in TeamIds)
            {
                var players = PlayerPerTeamDistribution.Where(p => p.Value == teamId).Select(p => Players[p.Key]).ToList();
                var holesScorings = new List<HoleScoring>();
                foreach (var hole in holes)
                {
                    // Takes the first member, in the order the distribution yields them, whose
                    // count is not -1. It stays -1 when no member has a count, and StrokeScore
                    // keeps that -1.
                    var strokes = players.Select(p => GetStrokesPerHoleAndId(hole.HoleNumber, p.Id))
                        .Where(s => s != -1).DefaultIfEmpty(-1).First();
                    // Any count of zero or below gives a gross of 0, and a gross of 0 gives a net
                    // of 0, so an unscored hole adds nothing to TotalNet.
                    var gross = strokes > 0 ? strokes : 0;
                    // When handicap scoring is off, the net equals the gross.
                    var extraStrokes = UseHandicapScoring
                        ? GameUtil.GetExtraStrokesForHole(hole.HoleHandicap, CourseHandicapsPerId[teamId])
                        : 0;
                    holesScorings.Add(new HoleScoring
                    {
                        HoleNumber = hole.HoleNumber,
                        StrokeScore = strokes,
                        GrossScore = gross,
                        NetScore = gross > 0 ? gross - extraStrokes : 0,
                        StrokeType = GameUtil.GetStrokeType(hole.HolePar, strokes)
                    });
                }

                teamsScoring.Add(new GroupScoring { TeamId = teamId, Players = players, HolesScoring = holesScorings });
            }

            // Min throws InvalidOperationException when there are no teams. Ties are shared: with
            // team nets of 70, 68 and 68, the members of both 68 teams are winners.
            var bestNet = teamsScoring.Min(t => t.TotalNet);
            var winners = teamsScoring.Where(t => t.TotalNet == bestNet).SelectMany(t => t.Players).ToList();

            return new TeamScorecard<GroupScoring>
            {
                SlopeInfo = SlopeInfo,
                Holes = holes,
                UseHandicapScoring = UseHandicapScoring,
                Winners = winners,
                GameScoring = teamsScoring
            };
        }
    }
}
