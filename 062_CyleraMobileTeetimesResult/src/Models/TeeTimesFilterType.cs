using System.Linq;

namespace Cylera.Mobile.TeetimesResult.Models
{
    /// <summary>
    /// Teetimes filter type.
    /// </summary>
	public enum TeeTimesFilterType
	{
        /// <summary>
        /// Gets or sets a value indicating whether to filter by hot deals results. 
        /// </summary>
		HotDeals,

        /// <summary>
        /// Gets or sets a value indicating whether to filter by highest and lowest rated courses results. 
        /// </summary>
        SortBy,

        /// <summary>
        /// Gets or sets a value indicating whether to filter by distance from current location. 
        /// </summary>
        Distance,

        /// <summary>
        /// Gets or sets a value indicating whether to filter by tee time segments. 
        /// </summary>
		TimeRange,

        /// <summary>
        /// Gets or sets a value indicating whether to filter by tee time rates price.
        /// </summary>
		PriceRange,

        /// <summary>
        /// Gets or sets a value indicating whether to filter by courses with tee times rich media. 
        /// </summary>
		RichMedia,

        /// <summary>
        /// Gets or sets a value indicating whether to filter by amount of golfers. 
        /// </summary>
		Golfers,

        /// <summary>
        /// Gets or sets a value indicating whether to filter by amount of holes. 
        /// </summary>
        Holes,

        /// <summary>
        /// Gets or sets a value indicating whether to filter by courses with private tee times. 
        /// </summary>
        PrivateCourses,

        Default = HotDeals,

        HotDealsOnly = HotDeals,

        Sorting = SortBy,

        DistanceFilter = Distance,

        Time = TimeRange,

        Price = PriceRange,

        Media = RichMedia,

        Players = Golfers,

        PlayersCount = Golfers,

        Privacy = PrivateCourses
	}
}
