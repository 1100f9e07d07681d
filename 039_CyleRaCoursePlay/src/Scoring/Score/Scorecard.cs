/*
 * Base types for serializable scorecards: a generic card, typed by its per-game scoring entry,
 * that holds slope info, holes, game scores, winners and a handicap flag. Par totals are computed
 * from Holes on every read, counting holes 1 to 9 as out and holes above 9 as in. They are left
 * out of serialization, along with IsDraw.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace CyleRa.CoursePlay.Scoring.Score
{
    [DataContract]
    public abstract class BaseScorecard
    {
        protected BaseScorecard() { }
    }

    [DataContract]
    public abstract class Scorecard<T> : BaseScorecard where T : BaseScoring
    {
        [DataMember]
        public virtual ISlopeInfo SlopeInfo { get; set; }

        [DataMember]
        public virtual IList<IHoleInfo> Holes { get; set; }

        [DataMember]
        public virtual IList<T> GameScoring { get; set; }

        [DataMember]
        public virtual IList<IPlayer> Winners { get; set; }

        [IgnoreDataMember]
        public virtual bool IsDraw { get; set; }

        [DataMember]
        public virtual bool UseHandicapScoring { get; set; }

        /// <summary>
        /// Holes must be set before any par total is read.
        /// </summary>
        [IgnoreDataMember]
        public virtual int ParsTotal => Holes.Sum(h => h.HolePar);

        [IgnoreDataMember]
        public virtual int ParsIn => Holes.Where(h => h.HoleNumber > 9).Sum(h => h.HolePar);

        [IgnoreDataMember]
        public virtual int ParsOut => Holes.Where(h => h.HoleNumber <= 9).Sum(h => h.HolePar);

        protected Scorecard() { }
    }
}
