/*
 * Lifetime averages stored twice: decimal unrounded values first, then Int16 values. It also holds
 * best and worst gross totals and best and worst scores to par.
 */
using System;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound.Stats
{
    [DataContract]
    public class RoundLifetimeAverages
    {
        #region Unrounded Averages

        /// <summary>
        /// The decimal keeps the fraction. For example, 87.43 here against 87 in
        /// AverageGrossStrokes.
        /// </summary>
        [DataMember]
        public decimal AverageGrossStrokesUnRounded { get; set; }

        [DataMember]
        public decimal AverageNetStrokesUnRounded { get; set; }

        [DataMember]
        public decimal AverageGrossToParUnRounded { get; set; }

        [DataMember]
        public decimal AverageNetToParUnRounded { get; set; }

        [DataMember]
        public decimal AverageParUnRounded { get; set; }

        [DataMember]
        public decimal AveragePuttsUnRounded { get; set; }

        [DataMember]
        public decimal AverageBunkersUnRounded { get; set; }

        [DataMember]
        public decimal AveragePenaltiesUnRounded { get; set; }

        #endregion Averages

        /// <summary>
        /// These Int16 versions hold whole numbers and sit alongside the decimals above.
        /// </summary>
        [DataMember]
        public Int16 AverageGrossStrokes { get; set; }

        [DataMember]
        public Int16 AverageNetStrokes { get; set; }

        [DataMember]
        public Int16 AverageGrossToPar { get; set; }

        [DataMember]
        public Int16 AverageNetToPar { get; set; }

        [DataMember]
        public Int16 AveragePar { get; set; }

        [DataMember]
        public Int16 AveragePutts { get; set; }

        [DataMember]
        public Int16 AverageBunkers { get; set; }

        [DataMember]
        public Int16 AveragePenalties { get; set; }

        /// <summary>
        /// In golf the best total is the lowest. For example, best 78 and worst 95.
        /// </summary>
        [DataMember]
        public Int16 BestTotalGross { get; set; }

        [DataMember]
        public Int16 WorstTotalGross { get; set; }

        /// <summary>
        /// To-par extremes are signed. For example, -1 for a round of 71 on a par of 72.
        /// </summary>
        [DataMember]
        public Int16 BestGrossToPar { get; set; }

        [DataMember]
        public Int16 WorstGrossToPar { get; set; }
    }
}
