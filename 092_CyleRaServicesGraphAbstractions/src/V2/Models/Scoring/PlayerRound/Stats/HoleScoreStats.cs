/*
 * Aggregated scoring statistics, mostly decimals: stroke averages split into front nine, back nine
 * and overall, stroke averages by par, percentage breakdowns for fairway and green results and for
 * score types, and two integer totals.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound.Stats
{
    [DataContract]
    public class HoleScoreStats
    {
        /// <summary>
        /// Averages are decimals, so fractions survive, for example 1.8 putts.
        /// </summary>
        [DataMember]
        public decimal AveragePutts { get; set; }
        /// <summary>
        /// Hole-level stroke averages come in front, back and overall forms. The round-level set
        /// below repeats the same three-way split.
        /// </summary>
        [DataMember]
        public decimal AverageStrokesBackNine { get; set; }
        [DataMember]
        public decimal AverageStrokesFrontNine { get; set; }
        [DataMember]
        public decimal AverageStrokesOverall { get; set; }
        [DataMember]
        public decimal AverageRoundStrokesFrontNine { get; set; }
        [DataMember]
        public decimal AverageRoundStrokesBackNine { get; set; }
        [DataMember]
        public decimal AverageRoundStrokesOverall { get; set; }
        /// <summary>
        /// Each par value gets its own average, for example 3.4 on par 3s against 5.2 on par 5s.
        /// </summary>
        [DataMember]
        public decimal AverageStrokesPar3 { get; set; }
        [DataMember]
        public decimal AverageStrokesPar4 { get; set; }
        [DataMember]
        public decimal AverageStrokesPar5 { get; set; }
        /// <summary>
        /// Fairway results are split five ways: hit, left, long, right and short. When they cover
        /// every counted tee shot, they add up to 100.
        /// </summary>
        [DataMember]
        public decimal FairwayHitPercent { get; set; }
        [DataMember]
        public decimal FairwayLeftPercent { get; set; }
        [DataMember]
        public decimal FairwayLongPercent { get; set; }
        [DataMember]
        public decimal FairwayRightPercent { get; set; }
        [DataMember]
        public decimal FairwayShortPercent { get; set; }
        /// <summary>
        /// Green results use the same five-way split as the fairway group.
        /// </summary>
        [DataMember]
        public decimal GreenHitPercent { get; set; }
        [DataMember]
        public decimal GreenLeftPercent { get; set; }
        [DataMember]
        public decimal GreenLongPercent { get; set; }
        [DataMember]
        public decimal GreenRightPercent { get; set; }
        [DataMember]
        public decimal GreenShortPercent { get; set; }
        [DataMember]
        public decimal GreensInRegulation { get; set; }
        /// <summary>
        /// Score types run from albatross through triple bogey. For example, 4 birdies in 18 holes
        /// gives about 22.2.
        /// </summary>
        [DataMember]
        public decimal PercentAlbatross { get; set; }
        [DataMember]
        public decimal PercentBirdie { get; set; }
        [DataMember]
        public decimal PercentBogey { get; set; }
        [DataMember]
        public decimal PercentBunker { get; set; }
        [DataMember]
        public decimal PercentDoubleBogey { get; set; }
        [DataMember]
        public decimal PercentEagle { get; set; }
        [DataMember]
        public decimal PercentPar { get; set; }
        [DataMember]
        public decimal PercentTripleBogey { get; set; }
        /// <summary>
        /// Both of these are integer totals, not averages.
        /// </summary>
        [DataMember]
        public int TotalHazards { get; set; }
        [DataMember]
        public int TotalSandSaves { get; set; }
    }
}
