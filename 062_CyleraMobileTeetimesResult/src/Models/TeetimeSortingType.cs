namespace Cylera.Mobile.TeetimesResult.Models
{
	public enum TeetimeSortingType
	{
		/// <summary>
		/// Default is 0, so an unset field uses this sort.
		/// </summary>
		Default,
		ByPopularity,
		ByName,
        ByDistance,
		ByTime,
		ByPrice,
		ByRating
	}
}
