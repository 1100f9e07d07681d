/*
 * Holds each member's scoring. Players is rebuilt from PlayersScoring as a new list on each read.
 */
using System.Collections.Generic;
using System.Linq;

namespace CyleRa.CoursePlay.Scoring.Score
{
    public class TeamScoring : MultiplayerScoring
    {
        public virtual IList<PlayerScoring> PlayersScoring { get; internal set; }

        public override IList<IPlayer> Players => PlayersScoring.Select(p => p.Player).ToList();
    }
}
