/*
 * Keeps the holes choice for a search filter panel as a Holes value: any, nine or eighteen.
 * Initialize reads the stored value from FilterProvider and checks the matching button in the
 * segmented group. After that, the change handler updates the local value, and ApplyFilters writes
 * it back to the provider. Unlike the golfers filter, there is no label to refresh.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using CyleRa.CoursePlay.Droid.Util;
using Cylera.Mobile.TeetimeResult.Droid.Views.Filters;
using Cylera.Mobile.TeetimesResult.Models;
using Cylera.Mobile.TeetimesResult.Providers;
using CyleRa.Droid.Views;

namespace CyleRa.Droid.FacilitySearch.Filters
{
    class HolesFilterManagerCourseApp : BaseFilterManager
    {
        protected SegmentedGroup segmentedGroup;
        protected Holes holes;
        /// <summary>
        /// Maps each Holes value to its radio button id. Initialize looks up the stored value with
        /// the indexer, so that value must be one of these three keys or the lookup throws
        /// KeyNotFoundException.
        /// </summary>
        protected Dictionary<Holes, int> holesIds = new Dictionary<Holes, int>
        {
            { Holes.Any, Resource.Id.anyHoles },
            { Holes.Eighteen, Resource.Id.eighteenHoles },
            { Holes.Nine, Resource.Id.nineHoles }
        };

        public HolesFilterManagerCourseApp(View view) : base(view)
        {
        }

        public override void ApplyFilters()
        {
            FilterProvider.NumberOfHoles = holes;
        }

        public override void Initialize(bool registerEvent = true)
        {
            segmentedGroup = view.FindViewById<SegmentedGroup>(Resource.Id.holesSegmentedGroup);
            // The local value starts as the stored one, so ApplyFilters without any user change
            // writes the same value back.
            holes = FilterProvider.NumberOfHoles;
            segmentedGroup.Check(holesIds[FilterProvider.NumberOfHoles]);

            UiUtils.OptionsSegmentAccent(segmentedGroup);

            if (registerEvent)
                segmentedGroup.CheckedChange += SegmentedGroup_CheckedChange;
        }

        private void SegmentedGroup_CheckedChange(object sender, RadioGroup.CheckedChangeEventArgs e)
        {
            // A checked id matching none of the three buttons leaves the value at Holes.Any.
            holes = Holes.Any;
            var id = e.CheckedId;
            if (id == Resource.Id.anyHoles)
            {
                holes = Holes.Any;
            }
            else if (id == Resource.Id.eighteenHoles)
            {
                holes = Holes.Eighteen;
            }
            else if (id == Resource.Id.nineHoles)
            {
                holes = Holes.Nine;
            }

            UiUtils.OptionsSegmentAccent(segmentedGroup);
        }

        public override void Reset()
        {
            // Only the provider's stored value is reset; the checked button and the local field
            // stay as they are.
            FilterProvider.Reset(SettingsFilterType.NumberOfHoles);
        }
    }
}
