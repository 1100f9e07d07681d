/*
 * Keeps a filter screen's sort choice in step with a shared filter provider through a segmented
 * button group. Initialize checks the button for the provider's current sorting and seeds a
 * pending choice. As the user taps, the checked-change handler updates only that pending field.
 * ApplyFilters copies the pending choice into the provider. Reset clears the provider's sorting,
 * and the screen shows that only on the next Initialize.
 */
using Android.Views;
using Android.Widget;
using CyleRa.Droid.Views;
using Cylera.Mobile.TeetimesResult.Models;
using System.Collections.Generic;

namespace Cylera.Mobile.TeetimeResult.Droid.Views.Filters
{
    internal class SortFilterManager : BaseFilterManager
    {
        SegmentedGroup segmentedGroup;
        TeetimeSortingType sorting;

        /// <summary>
        /// Maps each sorting type to its button. Distance and Location share sort_distance, and
        /// tapping that button yields Location, so a Distance sorting comes back as Location once
        /// the user picks it.
        /// </summary>
        readonly Dictionary<TeetimeSortingType, int> sortingIds = new Dictionary<TeetimeSortingType, int>
        {
            {TeetimeSortingType.Distance, Resource.Id.sort_distance },
            {TeetimeSortingType.Facility, Resource.Id.sort_relevance },
            {TeetimeSortingType.Facility_alphabetic, Resource.Id.sort_name },
            {TeetimeSortingType.Teetime, Resource.Id.sort_time },
            {TeetimeSortingType.Price, Resource.Id.sort_price },
            {TeetimeSortingType.Location, Resource.Id.sort_distance },
            {TeetimeSortingType.Rating, Resource.Id.sort_rating },
        };

        public SortFilterManager(View view) : base(view) { }

        public override void ApplyFilters()
        {
            // Until this runs, taps stay in the pending field and the provider is unchanged.
            FilterProvider.Sorting = sorting;
        }

        /// <summary>
        /// Re-checks the button and reseeds the pending choice from the provider each call, so a
        /// Reset followed by Initialize(false) shows and applies the reset value.
        /// </summary>
        public override void Initialize(bool registerEvent = true)
        {
            segmentedGroup = view.FindViewById<SegmentedGroup>(Resource.Id.sort_by);
            // The dictionary indexer throws KeyNotFoundException if the provider holds a sorting
            // type with no entry above.
            segmentedGroup.Check(sortingIds[FilterProvider.Sorting]);
            // The pending choice is seeded on each call, after the check, so after a Reset it is
            // the reset value even where the checked button stays the same.
            sorting = FilterProvider.Sorting;

            // Passing false re-reads the provider without adding a second handler to the group.
            if (registerEvent)
            {
                segmentedGroup.CheckedChange += (sender, e) =>
                {
                    int selectedId = e.CheckedId;
                    if (selectedId == Resource.Id.sort_relevance)
                    {
                        sorting = TeetimeSortingType.Facility;
                    }

                    if (selectedId == Resource.Id.sort_name)
                    {
                        sorting = TeetimeSortingType.Facility_alphabetic;
                    }
                    else if (selectedId == Resource.Id.sort_time)
                    {
                        sorting = TeetimeSortingType.Teetime;
                    }
                    else if (selectedId == Resource.Id.sort_price)
                    {
                        sorting = TeetimeSortingType.Price;
                    }
                    else if (selectedId == Resource.Id.sort_distance)
                    {
                        sorting = TeetimeSortingType.Location;
                    }
                    else if (selectedId == Resource.Id.sort_rating)
                    {
                        sorting = TeetimeSortingType.Rating;
                    }
                };
            }
        }

        public override void Reset()
        {
            FilterProvider.Reset(Cylera.Mobile.TeetimesResult.Providers.SettingsFilterType.Sorting);
        }
    }
}
