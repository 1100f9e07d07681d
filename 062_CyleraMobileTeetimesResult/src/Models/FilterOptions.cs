namespace Cylera.Mobile.TeetimesResult.Models
{
	/// <summary>
	/// Filter options.
	/// </summary>
	public enum FilterOptions
	{
		/// <summary>
		/// Sort by most recent.
		/// </summary>
		MostRecent,
		/// <summary>
		/// Sort by highest rated.
		/// </summary>
		HighestRated,
		/// <summary>
		/// Sort by lowest rated.
		/// </summary>
		LowestRated,
		Highest = HighestRated,
		Lowest = LowestRated
	}
}
