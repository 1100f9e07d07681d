/*
 * Maps the values of a parsed SearchQuery onto tee time listing settings: the sort string to a
 * TeetimeSortingType, the hole count code to Holes, and price and hour limits onto an
 * ITeetimesFiltersProvider. The two setter methods write into the provider they are given, so
 * calling them changes that provider's filter state.
 */
using CyleRa.Mobile.Util.UriQuery.Model;
using Cylera.Mobile.TeetimesResult.Providers;
using Cylera.Mobile.TeetimesResult.Models;

namespace CyleRa.Business.Services.DeepLinks
{
    public static class SearchQueryExtensions
    {
        public static TeetimeSortingType GetSortingType(this SearchQuery query)
        {
            TeetimeSortingType SortingType = default(TeetimeSortingType);

            // Substrings are tested in this order and the first match wins. For example,
            // "distance_desc" gives FacilityDistance, while a value holding both "date" and "name"
            // gives TeetimeDate. When nothing matches, the default value of TeetimeSortingType is
            // returned.
            if (query.Sort.Contains("weight"))
            {
                SortingType = TeetimeSortingType.BestSellers;
            }
            else if (query.Sort.Contains("date"))
            {
                SortingType = TeetimeSortingType.TeetimeDate;
            }
            else if (query.Sort.Contains("name"))
            {
                SortingType = TeetimeSortingType.FacilityName;
            }
            else if (query.Sort.Contains("rating"))
            {
                SortingType = TeetimeSortingType.FacilityRating;
            }
            else if (query.Sort.Contains("distance"))
            {
                SortingType = TeetimeSortingType.FacilityDistance;
            }
            else if (query.Sort.Contains("greensfees"))
            {
                SortingType = TeetimeSortingType.MinPrice;
            }

            return SortingType;
        }

        public static Holes GetHoles(this SearchQuery query)
        {
            // Any code other than nine or eighteen holes falls back to the facility's default hole
            // count.
            Holes holes = Holes.FacilityDefaultHoles;

            if (query.HoleCountCode.Equals(HoleCountCode.NineHoles))
            {
                holes = Holes.NineHoles;
            }
            else if (query.HoleCountCode.Equals(HoleCountCode.EighteenHoles))
            {
                holes = Holes.EighteenHoles;
            }

            return holes;
        }

        public static void SetPriceRange(this ITeetimesFiltersProvider filtersProvider, SearchQuery query)
        {
            // Both bounds are copied as they are, replacing whatever the provider held before.
            filtersProvider.MinPrice = query.PriceMin;
            filtersProvider.MaxPrice = query.PriceMax;
        }

        public static void SetTimeRange(this ITeetimesFiltersProvider filtersProvider, SearchQuery query)
        {
            // A bound is written only when the query has that filter; otherwise the provider keeps
            // its earlier value. Only the hour is used, so a start of 14:30 sets MinHour to 14.
            if (query.HasStartTimeFilter())
            {
                filtersProvider.MinHour = query.GetStartTime().Hour;
            }

            if (query.HasEndTimeFilter())
            {
                filtersProvider.MaxHour = query.GetEndTime().Hour;
            }
        }
    }
}
