/*
 * One team's shared per-hole scores. Totals are summed from HolesScoring on every read.
 */
using System.Collections.Generic;
using System.Linq;

namespace CyleRa.CoursePlay.Scoring.Score
{
    public class GroupScoring : MultiplayerScoring
    {
        public virtual IList<HoleScoring> HolesScoring { get; internal set; }

        public virtual int TotalGross => HolesScoring.Sum(h => h.GrossScore);
        public virtual int TotalNet => HolesScoring.Sum(h => h.NetScore);

    }
}
