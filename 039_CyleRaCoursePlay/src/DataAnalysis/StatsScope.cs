namespace CyleRa.CoursePlay.DataAnalysis
{
	/// <summary>
	/// Represents the list of valid stats scopes.
	/// </summary>
	public enum StatsScope
	{
		/// <summary>
		/// Implicit values in declaration order, with AllTime = 0 as the default.
		/// </summary>
		AllTime,
		Last10,
		Last5
	}
}
