namespace CyleRa.CoursePlay.DataAnalysis
{
	/// <summary>
	/// Represents the list of valid stats contexts.
	/// </summary>
	public enum StatsContext
	{
		/// <summary>
		/// Implicit values in declaration order, so append new members instead of inserting them.
		/// </summary>
		AllHoles,
		Front9,
		Back9,
		Par3s,
		Par4s,
		Par5s
	}
}
