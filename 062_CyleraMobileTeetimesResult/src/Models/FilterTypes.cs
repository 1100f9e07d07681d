using System.Linq;

namespace Cylera.Mobile.TeetimesResult.Models
{
	/// <summary>
	/// Filter types.
	/// </summary>
	public enum FilterTypes
	{
		/// <summary>
		/// Shows teetimes with hot deals.
		/// </summary>
		HotDeals,
		/// <summary>
		/// Used to Sort By, see <see cref="FilterOptions"/>.
		/// </summary>
		SortBy,
		/// <summary>
		/// Used for filtering the distance from the current location.
		/// </summary>
		Distance,
		/// <summary>
		/// Used for filtering by time range.
		/// </summary>
		TimeRange,
		/// <summary>
		/// Used for filtering by price range.
		/// </summary>
		PriceRange,
		/// <summary>
		/// Gets or sets a value indicating whether to filter by courses with tee times rich media. 
		/// </summary>
		RichMedia,
		/// <summary>
		/// Used for filtering by amount of golfers.
		/// </summary>
		Golfers,
		/// <summary>
		/// Used for filtering by number of holes.
		/// </summary>
		Holes,
		/// <summary>
		/// Gets or sets a value indicating whether to filter by courses with private tee times. 
		/// </summary>
		PrivateCourses
	}
}
