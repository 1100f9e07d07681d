/*
 * Enumerates eight filter chip kinds, valued zero through seven in declaration order.
 */
namespace Cylera.Mobile.TeetimesResult.Models
{
    public enum TeeTimesFilterChipType 
    {
        HotDeals,
        SortBy,
        Distance,
        TimeRange,
        PriceRange,
        RichMedia,
        Golfers,
        Holes
    }
}
