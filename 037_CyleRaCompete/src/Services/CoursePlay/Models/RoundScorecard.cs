/*
 * Groups every player's scorecard for one round with the course's hole details, scoring format and
 * handicap flag. From the hole details it derives par sums and whether each nine-hole total should
 * be shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CyleRa.Compete.Services.CoursePlay.Models
{
    public class RoundScorecard
    {
        public string CourseName { get; set; }

        public string CompetitionName { get; set; }

        public ScoringFormat ScoringFormat { get; set; } = ScoringFormat.Stroke;

        public bool UseHandicapScoring { get; set; }

        /// <summary>
        /// True when at least one player's card is editable. A null or empty list gives false.
        /// </summary>
        public bool Editable => Scorecards?.Any(x => x.Editable) ?? false;

        public IList<HoleDetail> HoleDetails { get; set; }

        public IList<PlayerScorecard> Scorecards { get; set; }

        /// <summary>
        /// A null HoleDetails list makes the count null, and null &gt; 0 is false, so neither In
        /// nor Out totals show.
        /// </summary>
        public bool HasInTotals => HoleDetails?.Count(x => x.HoleNumber > 9) > 0;

        public bool HasOutTotals => HoleDetails?.Count(x => x.HoleNumber <= 9) > 0;

        public int ParsIn => HoleDetails?.Where(x => x.HoleNumber > 9).Sum(x => x.HolePar) ?? 0;

        public int ParsOut => HoleDetails?.Where(x => x.HoleNumber <= 9).Sum(x => x.HolePar) ?? 0;

        public int ParsTotal => HoleDetails?.Sum(x => x.HolePar) ?? 0;
    }
}
