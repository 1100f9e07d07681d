/*
 * Base for team scorings: a team id and its players, settable only within the assembly.
 */
using System.Collections.Generic;

namespace CyleRa.CoursePlay.Scoring.Score
{
    public abstract class MultiplayerScoring : BaseScoring
    {
        public virtual int TeamId { get; internal set; }

        public virtual IList<IPlayer> Players { get; internal set; }
    }
}
