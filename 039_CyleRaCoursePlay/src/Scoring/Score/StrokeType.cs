/*
 * Lists stroke results. The later names are aliases with the same underlying value as their
 * targets, so comparisons and casts cannot tell an alias from its target, and ToString may print
 * either name.
 */
namespace CyleRa.CoursePlay.Scoring.Score
{
	public enum StrokeType
	{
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
		// Other names the screens and scorecards use for the values above.
		Empty = DidNotPlay,
		NoScore = DidNotPlay,
		UnknownScore = DidNotPlay,
		Unknown = Pickup,
		EvenPar = Pickup,
		TripleEagle = HoleInOne,
		MinusTwo = HoleInOne,
		ReverseBirdie = Condor,
		MinusThree = Albatross,
		DoubleEagle = Eagle,
		PlusTwo = DoubleBogey,
		TripleBogeyOrPlus = TripleBogey,
		PlusThree = TripleBogey,
		Ozone = Other,
		ReverseBogey = Other
	}
}
