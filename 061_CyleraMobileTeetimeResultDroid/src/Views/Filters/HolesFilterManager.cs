/*
 * Edits the holes choice (any, nine or eighteen) with a segmented control. Initialize checks the
 * segment for the stored value, the change handler keeps the pending choice, and ApplyFilters
 * writes it to the provider. Reset restores the provider's default.
 */
using System.Collections.Generic;
using Android.Views;
using Android.Widget;
using CyleRa.Droid.Views;
using Cylera.Mobile.TeetimesResult.Models;
using Cylera.Mobile.TeetimesResult.Providers;

namespace Cylera.Mobile.TeetimeResult.Droid.Views.Filters
{
	class HolesFilterManager : BaseFilterManager
	{
		private SegmentedGroup segmentedGroup;
		private Holes holes;
		private Dictionary<Holes, int> holesIds;

		public HolesFilterManager(View view) : base(view)
		{
			// Maps each Holes value to the id of its segment. Initialize uses the map to check the
			// segment that matches the stored value.
			holesIds = new Dictionary<Holes, int>() { 
				{Holes.Any, Resource.Id.any_hole}, 
				{Holes.Nine, Resource.Id.nine_hole}, 
				{Holes.Eighteen, Resource.Id.eighteen_hole} 
			};
		}

		public override void ApplyFilters()
		{
			FilterProvider.NumberOfHoles = holes;
		}

		public override void Initialize(bool registerEvent = true)
		{
			segmentedGroup = view.FindViewById<SegmentedGroup>(Resource.Id.holes_count);
			holes = FilterProvider.NumberOfHoles;
			segmentedGroup.Check(holesIds[FilterProvider.NumberOfHoles]);

			if (registerEvent)
				segmentedGroup.CheckedChange += (object sender, RadioGroup.CheckedChangeEventArgs e) =>
				{
					// A checked id that matches no segment falls back to Any.
					holes = Holes.Any;
					var checkedId = e.CheckedId;
					if (checkedId == Resource.Id.any_hole)
						holes = Holes.Any;
					else if (checkedId == Resource.Id.nine_hole)
						holes = Holes.Nine;
					else if (checkedId == Resource.Id.eighteen_hole)
						holes = Holes.Eighteen;
				};
		}

		public override void Reset()
		{
			FilterProvider.Reset(SettingsFilterType.NumberOfHoles);
		}
	}
}
