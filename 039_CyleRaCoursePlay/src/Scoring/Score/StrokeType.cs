namespace CyleRa.CoursePlay.Scoring.Score
{
	public enum StrokeType
	{
		/// <summary>
		/// Implicit values; DidNotPlay is 0, so a default value means not played.
		/// </summary>
		DidNotPlay,
		Pickup,
		HoleInOne,
		Condor,
		Albatross,
		Eagle,
		Birdie,
		Par,
		Bogey,
		DoubleBogey,
		TripleBogey,
		Other
	}
}
