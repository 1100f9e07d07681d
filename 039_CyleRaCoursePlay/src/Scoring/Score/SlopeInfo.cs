/*
 * Gives a tee's men's and women's slope, and 0 when no TeeDetail is set.
 */
using CyleRa.CoursePlay.CourseSearch.Model;

namespace CyleRa.CoursePlay.Scoring.Score
{
    public class SlopeInfo : ISlopeInfo
    {
		public TeeDetail TeeDetail { get; set; }

        public int Male => TeeDetail?.SlopeMen ?? 0;

        public int Female => TeeDetail?.SlopeWomen ?? 0;
    }
}
