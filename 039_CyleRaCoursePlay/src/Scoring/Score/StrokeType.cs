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
		Other,
		// Names the screens use; GameUtil does not produce them.
		Empty,
		NoScore,
		Unknown,
		UnknownScore,
		DoubleEagle,
		TripleEagle,
		TripleBogeyOrPlus,
		Ozone,
		ReverseBirdie,
		MinusTwo,
		MinusThree,
		EvenPar,
		ReverseBogey,
		PlusTwo,
		PlusThree
	}
}
