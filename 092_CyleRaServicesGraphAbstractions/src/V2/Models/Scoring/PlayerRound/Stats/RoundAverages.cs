/*
 * Per-round averages keyed by player round id and tee time. Every value is an Int16, so each one
 * is a whole number.
 */
using System;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound.Stats
{
    [DataContract]
    public class RoundAverages
    {
        [DataMember]
        public int PlayerRoundId { get; set; }
        [DataMember]
        public DateTime TeeTimeUtc { get; set; }
        /// <summary>
        /// Int16 holds only whole numbers, so an average such as 4.6 arrives as an integer.
        /// </summary>
        [DataMember]
        public Int16 AverageGrossStrokes { get; set; }
        [DataMember]
        public Int16 AverageNetStrokes { get; set; }
        /// <summary>
        /// To-par values are signed. For example, 70 gross on a par of 72 is -2.
        /// </summary>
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
    }
}
