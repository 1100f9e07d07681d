/*
 * The par and handicap rank of one numbered hole.
 */
namespace CyleRa.CoursePlay.Scoring.Score
{
	public class HoleInfo : IHoleInfo
	{
		public int HoleNumber { get; set; }

		public int HolePar { get; set; }

		public int HoleHandicap { get; set; }
    }
}
