/*
 * Carries one player's score changes for a single hole for data-contract serialization, plus an
 * extension that tells whether a real stroke count was entered.
 */
using System.Runtime.Serialization;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound;

namespace CyleRa.Compete.Services.CoursePlay.Models
{
    [DataContract]
    public class HoleScoreChange
    {
        /// <summary>
        /// PlayerRoundId has no DataMember attribute, so data-contract serialization leaves it out
        /// and only the hole fields are written.
        /// </summary>
        public int PlayerRoundId { get; set; }

        [DataMember]
        public int HolePar { get; set; }
#pragma warning disable CA1720 // Identifier contains type name
        [DataMember]
        public int HoleHandicap { get; set; }
#pragma warning restore CA1720 // Identifier contains type name
        [DataMember]
        public int HoleNumber { get; set; }
        [DataMember]
        public int? Strokes { get; set; }
        [DataMember]
        public int? Putts { get; set; }
        [DataMember]
        public int? Penalties { get; set; }
        [DataMember]
        public FairwayHit? Fairway { get; set; }
    }

    public static class HoleScoreChangeExtensions
    {
        public static bool HasScore(this HoleScoreChange holeScoreChange)
        {
            // A null change or null Strokes gives false, and zero or negative strokes also count
            // as no score, so Strokes 0 returns false and Strokes 4 returns true.
            return holeScoreChange?.Strokes == null ? false : holeScoreChange.Strokes.Value > 0;
        }
    }
}
