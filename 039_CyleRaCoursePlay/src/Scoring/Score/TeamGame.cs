/*
 * Base for team games. Initialize flattens the teams into one player list plus a map from player
 * id to team id, then passes the players to the round setup. TeamIds is derived from that map, so
 * a team with no players never appears. GetScorecard groups each member's own per-hole scores
 * under their team, attaches the winners from GetWinners, and returns a TeamScorecard.
 */
using System.Collections.Generic;
using System.Linq;

namespace CyleRa.CoursePlay.Scoring.Score
{
    public abstract class TeamGame : RoundGame
    {
        /// <summary>
        /// Set by Initialize and read by TeamIds and the scorecard builders, so Initialize must run
        /// before any of them.
        /// </summary>
        protected IDictionary<int, int> PlayerPerTeamDistribution { get; set; }

        public virtual void Initialize(IList<IHoleInfo> holeList, IList<ITeam> teamList, ISlopeInfo slopeInfo,
            StatTracking statTracking, bool useHandicapScoring, int? handicapPercentage)
        {
            // Pairs each player with the id of the team that lists it. The order follows teamList,
            // then each team's Players.
            var playerTeams = teamList.SelectMany(t => t.Players, (t, p) => new { Player = p, TeamId = t.Id });
            // ToDictionary throws ArgumentException if a player id appears twice, whether in one
            // team or across two teams.
            PlayerPerTeamDistribution = playerTeams.ToDictionary(r => r.Player.Id, r => r.TeamId);
            // Enumerates the deferred query again, so players reach the base setup in team order.
            var playerList = playerTeams.Select(r => r.Player).ToList<IPlayer>();
            base.Initialize(holeList, playerList, slopeInfo, statTracking, useHandicapScoring, handicapPercentage);
        }

        protected IEnumerable<int> TeamIds => PlayerPerTeamDistribution.Select(p => p.Value).Distinct();

        public override bool IsTeamEvent => true;

        /// <summary>
        /// One TeamScoring per team, holding each member's own holes; winners as in RoundGame.
        /// </summary>
        public override BaseScorecard GetScorecard()
        {
            // Winners are computed separately from the per-team scorings built below.
            var winners = GetWinners();

            var holes = Holes.Select(h => h.Value).OrderBy(h => h.HoleNumber).ToList();
            var teamsScoring = new List<TeamScoring>();
            foreach (var teamId in TeamIds)
            {
                var playersScoring = new List<PlayerScoring>();
                // Selects the ids of the players mapped to this team.
                foreach (var playerId in PlayerPerTeamDistribution.Where(p => p.Value == teamId).Select(p => p.Key))
                {
                    var holesScorings = holes.Select(h => new HoleScoring
                    {
                        HoleNumber = h.HoleNumber,
                        StrokeScore = GetStrokesPerHoleAndId(h.HoleNumber, playerId),
                        GrossScore = GetGrossScoreByHoleNumberById(h.HoleNumber, playerId) ?? 0,
                        NetScore = GetNetScoreByHoleNumberById(h.HoleNumber, playerId) ?? 0,
                        StrokeType = GetStrokeTypePerHole(h.HoleNumber, playerId)
                    }).ToList();

                    playersScoring.Add(new PlayerScoring { Player = Players[playerId], HolesScoring = holesScorings });
                }

                teamsScoring.Add(new TeamScoring { TeamId = teamId, PlayersScoring = playersScoring });
            }

            return new TeamScorecard<TeamScoring>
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
