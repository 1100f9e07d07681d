/*
 * Holds the tee-time search filter state as read-write properties and raises FilterChanged with
 * FilterChangedEventArgs.
 */
using Cylera.Mobile.TeetimesResult.Models;
using System;

namespace Cylera.Mobile.TeetimesResult.Providers
{
    public interface ITeetimesFiltersProvider
    {
        event EventHandler<FilterChangedEventArgs> FilterChanged;
		
        void ResetAll();

        void ResetFilters();

        void ResetLocation();

        void ResetActiveSearch();

        /// <summary>
        /// The SettingsFilterType values name reset groups, single settings, and aliases equal to
        /// ResetAll, ResetActiveSearch, ResetFilters and Players.
        /// </summary>
        void Reset(SettingsFilterType type);

        /// <summary>
        /// The propagateEvent flag is false unless passed.
        /// </summary>
        void SetActiveSearch(DateTime date, bool propagateEvent = false);

        DateTime ActiveSearchDate { get; set; }

        UserPreferedLocation Location { get; set; }

        int Players { get; set; }

        bool CartIncluded { get; set; }

        bool HotDealsOnly { get; set; }

        bool PrivateCoursesOnly { get; set; }

        int MinPrice { get; set; }

        int MaxPrice { get; set; }

        int MinHour { get; set; }

        int MaxHour { get; set; }

        bool HidePrivateCourseFilter { get; set; }

        double DistanceInMiles { get; set; }

        bool MediaOn { get; set; }

        TeetimeSortingType Sorting { get; set; }

        Holes NumberOfHoles { get; set; }

        bool PromotedCampaignsOnly { get; set; }
    }
}
