/*
 * Scorecard for team games. It maps winning players back to their teams, and it is a draw when the
 * winners span more than one team.
 */
using System.Collections.Generic;
using System.Linq;

namespace CyleRa.CoursePlay.Scoring.Score
{
    public class TeamScorecard<T> : Scorecard<T> where T:MultiplayerScoring
    {
        public override bool IsDraw => TeamsWinner.Count > 1;

        public virtual IList<int> TeamsWinner
        {
            get
            {
                // Pairs each winner with every team and keeps the teams that list a player with
                // the same id. Distinct merges teammates, so two winners from team 3 give [3].
                var teamScoring = Winners.SelectMany(w => GameScoring, (w, t) => new { w, t})
                    .SelectMany(c=>c.t.Players, (c,p)=>new{c.w, c.t, p})
                    .Where(c=> c.p.Id == c.w.Id)
                    .Select(c=>c.t.TeamId);
                return teamScoring.Distinct().ToList();
            }
        }
    }
}
