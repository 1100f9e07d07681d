/*
 * Serializable per-player record of hole scores. Only Player and HolesScoring are data members.
 * Every total is computed from HolesScoring on read and left out of serialization. Holes 1 to 9
 * count as out and holes above 9 as in.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace CyleRa.CoursePlay.Scoring.Score
{
    [DataContract]
    public class PlayerScoring : BaseScoring
    {
        [DataMember]
        public virtual IPlayer Player { get; set; }

        [DataMember]
        public virtual IList<HoleScoring> HolesScoring { get; set; }

        /// <summary>
        /// With gross 4 on hole 3 and 5 on hole 12, TotalGrossIn is 5, TotalGrossOut is 4 and
        /// TotalGross is 9. A null HolesScoring makes every total throw ArgumentNullException.
        /// </summary>
        [IgnoreDataMember]
        public virtual int TotalGrossIn
            =>
                HolesScoring.Where(h => h.HoleNumber > 9)
                    .Sum(h => h.GrossScore);

        [IgnoreDataMember]
        public virtual int TotalGrossOut
            =>
                HolesScoring.Where(h => h.HoleNumber <= 9)
                    .Sum(h => h.GrossScore);

        [IgnoreDataMember]
        public virtual int TotalNetIn
            =>
                HolesScoring.Where(h => h.HoleNumber > 9)
                    .Sum(h => h.NetScore);

        [IgnoreDataMember]
        public virtual int TotalNetOut
            =>
                HolesScoring.Where(h => h.HoleNumber <= 9)
                    .Sum(h => h.NetScore);

        [IgnoreDataMember]
        public virtual int TotalGross => HolesScoring.Sum(h => h.GrossScore);

        [IgnoreDataMember]
        public virtual int TotalNet => HolesScoring.Sum(h => h.NetScore);
    }
}
