/*
 * One player's result on one hole: gross, net and points scores with to-par values, plus a stroke
 * adjustment.
 */
using CyleRa.Compete.CoursePlay.Util;

namespace CyleRa.Compete.Services.CoursePlay.Models
{
    public class HoleScore
    {
        public int HoleNumber { get; set; }

        public int GrossScore { get; set; }

        public int GrossToPar { get; set; }

        /// <summary>
        /// Recomputed from GrossToPar on every read.
        /// </summary>
        public ScoreImage GrossScoreImage => ScoreImageUtil.GetScoreImage(GrossToPar);

        public int? NetScore { get; set; }

        public int NetToPar { get; set; }

        /// <summary>
        /// Net scores never carry an image.
        /// </summary>
        public ScoreImage NetScoreImage => ScoreImage.None;

        public int? PointsScore { get; set; }

        public int StrokeAdjustment { get; set; }
    }
}
