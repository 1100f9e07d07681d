namespace CyleRa.Compete.CoursePlay.Models
{
	public enum RoundType
	{
		/// <summary>
		/// Values start at 1, so an unset RoundType (0) is neither nine nor eighteen holes.
		/// </summary>
		NineHoles = 1,
		EighteenHoles = 2,
		// The names the stats pages give them: page 0 (the 18-hole button) and page 1 (the 9-hole button).
		Back = EighteenHoles,
		Front = NineHoles,
	}
}
