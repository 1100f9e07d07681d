using Android.App;
using Android.OS;
using CyleRa.Droid.Base;
using Cylera.Mobile.TeetimeResult.Droid.Views;
using Cylera.Mobile.TeetimesResult.Models;

namespace CyleRa.Droid
{
    /// <summary>
    /// The search results on a map, opened from the search tab's map button.
    /// </summary>
    [Activity]
    public class MapActivity : BaseActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetFragment(() => new MapSearchCourseAppFragment());
        }
    }

    /// <summary>
    /// The shared map screen; a picked course opens its tee times.
    /// </summary>
    public class MapSearchCourseAppFragment : MapSearchView
    {
        protected override bool UseExpandedTeetimeView => CyleRa.Model.CyleraUiConstant.UseTeetimeExpandedView;

        protected override void OnItemClick(ItemResult item)
        {
            if (item is ItemSummaryResult summaryResult)
            {
                FacilityTeetimesDetailsActivity.Show(Activity, summaryResult);
            }
        }
    }
}
