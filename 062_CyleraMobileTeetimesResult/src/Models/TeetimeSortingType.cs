/*
 * Sorting keys for tee time results. No member is an alias, so near-synonyms are distinct values:
 * ByDistance is 3, but Distance is 7.
 */
namespace Cylera.Mobile.TeetimesResult.Models
{
	public enum TeetimeSortingType
	{
		Default,
		ByPopularity,
		ByName,
        ByDistance,
		ByTime,
		ByPrice,
		ByRating,
		Distance,
		DistanceAsc,
		Nearest,
		Location,
		FacilityDistance,
		Name,
		TitleAscending,
		Alphabetical,
		Facility_alphabetic,
		FacilityName,
		Time,
		StartTime,
		Teetime,
		TeetimeDate,
		Date,
		Price,
		Cost,
		MinPrice,
		Rating,
		FacilityRating,
		Popularity,
		BestSellers,
		BestDeals,
		Relevance,
		Facility
	}
}
