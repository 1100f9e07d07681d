/*
 * Chip kinds for the filter bar. Holes is 3 here but 7 in FilterTypes, so converting between the
 * two by integer value does not line up.
 */
namespace Cylera.Mobile.TeetimesResult.Models
{
	public enum TeeTimesFilterBarChipType
	{
		HotDeals, 
		SortBy,
		Distance,
		Holes,
		TimeRange, 
		PriceRange,
		Golfers
	}
}
