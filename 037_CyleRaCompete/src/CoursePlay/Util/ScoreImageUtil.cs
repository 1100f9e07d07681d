/*
 * Maps a score relative to par to a ScoreImage marker.
 */
using CyleRa.Compete.Services.CoursePlay.Models;

namespace CyleRa.Compete.CoursePlay.Util
{
    public static class ScoreImageUtil
    {
        /// <summary>
        /// For example, -3 or -2 gives DoubleCircle, -1 gives Circle, 0 stays None, 1 gives Square,
        /// and 2 or more gives DoubleSquare; the ranges don't overlap, so the order of the checks
        /// doesn't matter.
        /// </summary>
        public static ScoreImage GetScoreImage(int toPar)
        {
            var scoreImage = ScoreImage.None;
            if (toPar <= -2)
                scoreImage = ScoreImage.DoubleCircle;
            if (toPar == -1)
                scoreImage = ScoreImage.Circle;
            if (toPar == 1)
                scoreImage = ScoreImage.Square;
            if (toPar >= 2)
                scoreImage = ScoreImage.DoubleSquare;
            return scoreImage;
        }
    }
}
