namespace CyleRa.CoursePlay.DataAnalysis
{
	/// <summary>
	/// Represents the list of valid Complete Round Types.
	/// </summary>
	public enum CompleteRoundType
	{
		/// <summary>
		/// Implicit values, with Holes18 = 0, so the order matters wherever the number is stored.
		/// </summary>
		Holes18,
		Holes9
	}
}
