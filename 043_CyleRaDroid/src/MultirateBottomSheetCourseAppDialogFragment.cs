/*
 * Builds the multi-rate bottom sheet through the base class, then swaps the adapter of its
 * tee-list RecyclerView for the course-app adapter. The rows are the rates of the item currently
 * selected in the target fragment.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using Cylera.Mobile.TeetimeResult.Droid.Views.FacilityTeetimesResult;
using Cylera.Mobile.TeetimeResult.Droid.Views.Utils;
using Cylera.Mobile.TeetimesResult.Models;
using Cylera.Mobile.TeetimesResult.ViewModels.ViewModels.Details;

namespace CyleRa.Droid
{
    public class MultirateBottomSheetCourseAppDialogFragment : MultirateBottomSheetDialogFragment
    {
        public MultirateBottomSheetCourseAppDialogFragment(bool useExpandedTeetimeView) : base(useExpandedTeetimeView)
        {
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            var recyclerView = view.FindViewById<RecyclerView>(Resource.Id.ItemTeesList);
            // If the target fragment does not implement IMultirateActionsProvider, or has no
            // selected item or rates, an empty list is used and the sheet shows no rows.
            var actionsProvider = TargetFragment as IMultirateActionsProvider;
            var items = actionsProvider?.SelectedItemResult?.Rates ?? new List<ItemTeetimeResult>();
            recyclerView.SetAdapter(new MutlipleRatesCourseAppAdapter(items, this, useExpandedTeetimeView));
            return view;
        }
    }
}
