/*
 * Holds one player's card for a round and derives front-nine, back-nine and total sums of gross,
 * net and Stableford scores from its hole scores. Every total is computed on each read, so editing
 * Scores changes them all at once.
 */
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound;
using System.Collections.Generic;
using System.Linq;

namespace CyleRa.Compete.Services.CoursePlay.Models
{
    public class PlayerScorecard
    {
        public int ScorecardId { get; set; }

        /// <summary>
        /// Only code in the same assembly can set this.
        /// </summary>
        public int PlayerRoundId { get; internal set; }

        public bool Editable { get; set; }

        public PlayerProfile Player { get; set; }

        public IList<HoleScore> Scores { get; set; }

        // In
        public int GrossScoreIn => Scores?.Where(x => x.HoleNumber > 9).Sum(x => x.GrossScore) ?? 0;

        /// <summary>
        /// Holes 1–9 count as Out and holes above 9 as In. An 18-hole card splits into two nines,
        /// and a card covering only holes 1–9 has In totals of 0.
        /// </summary>
        public int GrossScoreOut => Scores?.Where(x => x.HoleNumber <= 9).Sum(x => x.GrossScore) ?? 0;

        /// <summary>
        /// Sums each hole's to-par value over all holes. A null Scores list gives 0 here and in
        /// every other total.
        /// </summary>
        public int GrossToPar => Scores?.Sum(x => x.GrossToPar) ?? 0;
        
        /// <summary>
        /// Holes without a net score count as 0, so a partly scored card sums only the holes that
        /// have one. Points scores are handled the same way.
        /// </summary>
        public int NetScoreIn => Scores?.Where(x => x.HoleNumber > 9).Sum(x => x.NetScore ?? 0) ?? 0;

        public int NetScoreOut => Scores?.Where(x => x.HoleNumber <= 9).Sum(x => x.NetScore ?? 0) ?? 0;

        public int NetToPar => Scores?.Sum(x => x.NetToPar) ?? 0;

        public int StablefordScoreIn => Scores?.Where(x => x.HoleNumber > 9).Sum(x => x.PointsScore ?? 0) ?? 0;

        public int StablefordScoreOut => Scores?.Where(x => x.HoleNumber <= 9).Sum(x => x.PointsScore ?? 0) ?? 0;

        // Total
        public int GrossScoreTotal => Scores?.Sum(x => x.GrossScore) ?? 0;

        /// <summary>
        /// Equals NetScoreIn plus NetScoreOut whenever every hole number is positive.
        /// </summary>
        public int NetScoreTotal => Scores?.Sum(x => x.NetScore ?? 0) ?? 0;

        public int StablefordScoreTotal => Scores?.Sum(x => x.PointsScore ?? 0) ?? 0;

        public PlayerRoundDetail? PlayerRoundDetail { get; set; } 
    }
}
