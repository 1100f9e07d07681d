using System;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound;

namespace CyleRa.Compete.Services.CoursePlay.Util
{
    /// <summary>
    /// <see cref="PlayerRoundHole"/> extensions.
    /// </summary>
    public static class PlayerRoundHoleExtensions
    {
        /// <summary>
        /// Indicates whether the hole is scored (or should be scored).
        /// </summary>
        public static bool IsHoleScored(this PlayerRoundHole holeData)
        {
            // A null hole throws ArgumentException, not ArgumentNullException.
            if (holeData == null) throw new ArgumentException(nameof(holeData));

            // Any status other than NotStarted counts as scored.
            return holeData.Status != PlayerRoundHoleStatus.NotStarted;
        }

        /// <summary>
        /// Gets the hole's gross score or null if not scored.
        /// </summary>
        public static int? GetGrossScore(this PlayerRoundHole holeData)
        {
            if (holeData == null) throw new ArgumentException(nameof(holeData));

            var scoreValue = holeData.GrossStrokes;
            // Zero or negative strokes mean no score recorded, so the result is null.
            return scoreValue > 0 ? scoreValue : default(int?);
        }

        /// <summary>
        /// Gets the hole's net score or null if not scored.
        /// </summary>
        public static int? GetNetScore(this PlayerRoundHole holeData)
        {
            if (holeData == null) throw new ArgumentException(nameof(holeData));

            var scoreValue = holeData.NetStrokes;
            return scoreValue.HasValue ? scoreValue.Value : default(int?);
        }

        /// <summary>
        /// Gets the gross to par for the hole.
        /// </summary>
        public static int GetGrossToPar(this PlayerRoundHole holeData)
        {
            if (holeData == null) throw new ArgumentException(nameof(holeData));

            var holePar = holeData.Par;
            var scoreValue = holeData.GrossStrokes;
            // An unscored hole reads 0, the same as par. Example: 5 strokes on a par 4 gives +1.
            return (scoreValue <= 0) ? 0 : scoreValue - holePar;
        }

        /// <summary>
        /// Gets the net to par for the hole.
        /// </summary>
        public static int GetNetToPar(this PlayerRoundHole holeData)
        {
            if (holeData == null) throw new ArgumentException(nameof(holeData));

            var holePar = holeData.Par;
            var scoreValue = holeData.GrossStrokes;
            // Net to par is reported only once gross strokes exist, so a stale net value on an
            // unscored hole is ignored.
            if (scoreValue > 0)
            {
                var netStrokes = holeData.NetStrokes;
                // Example: net 3 on a par 4 gives -1. A missing net value gives 0.
                return netStrokes.HasValue ? netStrokes.Value - holePar : 0;
            }
            return 0;
        }
    }
}
