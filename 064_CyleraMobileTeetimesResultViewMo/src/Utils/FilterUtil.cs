/*
 * Builds the labels and values of the search filter chips from a filters provider and clamps
 * filter inputs into shared bounds. GetFilterChipValue sends each filter type to its own
 * formatter. The time and price formatters first pass their ranges through ConstrainValueRange,
 * then use the public static bounds to decide when to show "Any Time", "From", "Until" or "Any
 * Price". The same bound fields are read by the clamping and by the "+" suffix on prices, so
 * changing them changes every caller.
 */
using System;
using System.Globalization;
using System.Linq;
using Cylera.Mobile.TeetimesResult.Models;
using Cylera.Mobile.TeetimesResult.Providers;

namespace Cylera.Mobile.TeetimesResult.ViewModels.Utils
{
    public static class FilterUtil
    {
        /// <summary>
        /// Only the hot deal name goes through the localizer, so it is null while no LocalizeFunc
        /// is set. Unlisted filter types give an empty string.
        /// </summary>
        public static string GetFilterChipName(TeeTimesFilterType filterType)
        {
            string result = string.Empty;
            switch (filterType)
            {
                case TeeTimesFilterType.HotDealsOnly:
                    result = TeetimesResultResources.ToLocal("Hot Deal");
                    break;
                case TeeTimesFilterType.Sorting:
                    result = "Sort By";
                    break;
                case TeeTimesFilterType.Distance:
                    result = "Distance";
                    break;
                case TeeTimesFilterType.TimeRange:
                    result = "Time Range";
                    break;
                case TeeTimesFilterType.PriceRange:
                    result = "Price Range";
                    break;
                case TeeTimesFilterType.RichMedia:
                    result = "Rich Media";
                    break;
                case TeeTimesFilterType.Golfers:
                    result = "Golfers";
                    break;
                case TeeTimesFilterType.Holes:
                    result = "Holes";
                    break;
                case TeeTimesFilterType.PrivateCourses:
                    result = "Private Courses";
                    break;
            }
            return result;
        }

        /// <summary>
        /// Public mutable bounds read by every range helper below; assigning them anywhere changes
        /// clamping and labels for all callers.
        /// </summary>
        public static int TimeRangeMinimumHour = 4;
        public static int TimeRangeMaximumHour = 23;
        public static int PriceRangeMinimum = 0;
        public static int PriceRangeMaximum = 100;
        public static int DistanceMinimum = 5;
        public static int DistanceMaximum = 75;
        public static int DistanceDefault = 25;

        /// <summary>
        /// Clamps to DistanceMinimum..DistanceMaximum and rounds up: 30.2 gives 31, 100 gives 75, 2
        /// gives 5.
        /// </summary>
        public static int GetCorrectedSearchRadius(double radiusInMiles)
        {
            var radius = Math.Max(DistanceMinimum, Math.Min(DistanceMaximum, radiusInMiles));
            return (int)Math.Ceiling(radius);
        }

        /// <summary>
        /// overrideSymbol is used only by the price chip. A filter type with no case returns an
        /// empty string.
        /// </summary>
        public static string GetFilterChipValue(ITeetimesFiltersProvider filtersProvider, TeeTimesFilterType filterType, string overrideSymbol)
        {
            string result = string.Empty;
            switch (filterType)
            {
                case TeeTimesFilterType.HotDealsOnly:
                    result = GetHotDealsValue(filtersProvider.HotDealsOnly);
                    break;
                case TeeTimesFilterType.Sorting:
                    result = GetSortingTypeValue(filtersProvider.Sorting);
                    break;
                case TeeTimesFilterType.Distance:
                    result = GetRadiusDistanceValue(filtersProvider.DistanceInMiles);
                    break;
                case TeeTimesFilterType.TimeRange:
                    result = GetTimeRangeValue(filtersProvider.MinHour, filtersProvider.MaxHour);
                    break;
                case TeeTimesFilterType.PriceRange:
                    result = GetPriceRangeValue(filtersProvider.MinPrice, filtersProvider.MaxPrice, overrideSymbol);
                    break;
                case TeeTimesFilterType.RichMedia:
                    result = GetRichMediaValue(filtersProvider.MediaOn);
                    break;
                case TeeTimesFilterType.Golfers:
                    result = GetGolfersValue(filtersProvider.Players);
                    break;
                case TeeTimesFilterType.Holes:
                    result = GetHolesValue(filtersProvider.NumberOfHoles);
                    break;
                case TeeTimesFilterType.PrivateCourses:
                    result = GetPrivateCoursesValue(filtersProvider.PrivateCoursesOnly);
                    break;
            }
            return result;
        }

        public static string GetHotDealsValue(bool hotDealsOnly)
        {
            return hotDealsOnly ? "On" : "Off";
        }

        public static string GetPrivateCoursesValue(bool privateCoursesOnly)
        {
            return privateCoursesOnly ? "Private" : "Any";
        }

        public static string GetSortingTypeValue(TeetimeSortingType sorting)
        {
            string result = string.Empty;
            switch (sorting)
            {
                case TeetimeSortingType.BestDeals:
                    result = "Best Deals";
                    break;
                case TeetimeSortingType.TitleAscending:
                    result = "A-Z";
                    break;
                case TeetimeSortingType.Nearest:
                case TeetimeSortingType.Distance:
                    result = "Distance";
                    break;
                case TeetimeSortingType.Time:
                    result = "Time";
                    break;
                case TeetimeSortingType.Price:
                    result = "Price";
                    break;
                case TeetimeSortingType.Rating:
                    result = "Rating";
                    break;
            }
            return result;
        }

        /// <summary>
        /// The cast truncates, so 25.9 shows as "25 mi".
        /// </summary>
        public static string GetRadiusDistanceValue(double distance)
        {
            return $"{(int)distance} mi";
        }

        /// <summary>
        /// After constraining, 4..23 gives "Any Time", 8..23 gives "From 8:00 AM", 4..17 gives
        /// "Until 5:00 PM", and 8..17 gives "8:00 AM - 5:00 PM".
        /// </summary>
        public static string GetTimeRangeValue(int hourMin, int hourMax)
        {
            (hourMin, hourMax) = ConstrainTimeRange(hourMin, hourMax);

            if (hourMin == TimeRangeMinimumHour && hourMax == TimeRangeMaximumHour)
            {
                return "Any Time";
            }
            else if (hourMin > TimeRangeMinimumHour && hourMax == TimeRangeMaximumHour)
            {
                return $"From {GetHourStringValue(hourMin)}";
            }
            else if (hourMin == TimeRangeMinimumHour && hourMax < TimeRangeMaximumHour)
            {
                return $"Until {GetHourStringValue(hourMax)}";
            }

            return $"{GetHourStringValue(hourMin)} - {GetHourStringValue(hourMax)}";
        }

        /// <summary>
        /// Only the full 0..100 range gives "Any Price". Any other range lists both ends, with the
        /// top end marked "+" when it reaches the maximum.
        /// </summary>
        public static string GetPriceRangeValue(int priceMin, int priceMax, string overrideSymbol = null)
        {
            (priceMin, priceMax) = ConstrainPriceRange(priceMin, priceMax);

            if (priceMin == PriceRangeMinimum && priceMax == PriceRangeMaximum)
            {
                return "Any Price";
            }

            return $"{GetPriceStringValue(priceMin, overrideSymbol)} - {GetPriceStringValue(priceMax, overrideSymbol)}";
        }

        public static string GetRichMediaValue(bool richMediaOn)
        {
            return richMediaOn ? "Images On" : "Images Off";
        }

        /// <summary>
        /// Zero shows the generic "Players" label, 1 gives "1 Golfer" and 3 gives "3 Golfers".
        /// </summary>
        public static string GetGolfersValue(int golfers)
        {
            if (golfers == 0)
            {
                return $"Players";
            }

            return $"{golfers} {(golfers == 1 ? "Golfer" : "Golfers")}";
        }

        /// <summary>
        /// Holes.One and Holes.Two map to 9 and 18 holes; an unlisted value gives an empty string.
        /// </summary>
        public static string GetHolesValue(Holes holes)
        {
            string result = string.Empty;
            switch (holes)
            {
                case Holes.All:
                    result = "Holes";
                    break;
                case Holes.One:
                    result = "9 Holes";
                    break;
                case Holes.Two:
                    result = "18 Holes";
                    break;
            }
            return result;
        }

        /// <summary>
        /// Clamps both ends into the range. It then widens max to rangeMax when max is below min or
        /// sits on rangeMin. For hours, (10, 6) becomes (10, 23) and (2, 4) becomes (4, 23), which
        /// GetTimeRangeValue shows as "Any Time".
        /// </summary>
        public static (int min, int max) ConstrainValueRange(int min, int max, int rangeMin, int rangeMax)
        {
            // Clamp the min and max values to the allowed ranges.
            Func<int, int> range = arg => { return Math.Max(rangeMin, Math.Min(arg, rangeMax)); };
            min = range(min);
            max = range(max);

            if (max < min || max == rangeMin)
            {
                max = rangeMax;
            }

            return (min, max);
        }

        public static (int min, int max) ConstrainTimeRange(int hourMin, int hourMax)
            => ConstrainValueRange(hourMin, hourMax, TimeRangeMinimumHour, TimeRangeMaximumHour);

        public static (int min, int max) ConstrainPriceRange(int priceMin, int priceMax)
            => ConstrainValueRange(priceMin, priceMax, PriceRangeMinimum, PriceRangeMaximum);

        /// <summary>
        /// The invariant culture keeps the AM/PM marker in English whatever the device culture is.
        /// </summary>
        public static string GetHourStringValue(int hour)
        {
            return GetHourDateValue(hour, null).ToString("h:mm tt", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// With no date given, the time is built on today; the hour is clamped to 0..23, so 24
        /// gives 23:00.
        /// </summary>
        public static DateTime GetHourDateValue(int hour, DateTime? date)
        {
            date = date ?? DateTime.Now.Date;
            hour = Math.Max(Math.Min(hour, 23), 0);
            return new DateTime(date?.Year ?? 1970, date?.Month ?? 1, date?.Day ?? 1, hour, 0, 0);
        }

        /// <summary>
        /// C0 uses the current culture's currency with no decimals. The override replaces a dollar,
        /// pound or euro sign. With the maximum of 100 under a US culture this gives "$100+".
        /// </summary>
        public static string GetPriceStringValue(int price, string overrideSymbol)
        {
            var result = $"{(decimal)price:C0}";
            if (overrideSymbol != null)
            {
                result = result.Replace("$", overrideSymbol);
                result = result.Replace("£", overrideSymbol);
                result = result.Replace("€", overrideSymbol);
            }
            if (price == PriceRangeMaximum)
            {
                result += "+";
            }
            return result;
        }
    }
}
