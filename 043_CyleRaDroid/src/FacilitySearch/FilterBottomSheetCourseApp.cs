/*
 * Shows one filter as a bottom sheet. The layout id and filter type come from saved state or
 * arguments, and the matching body is inflated into a shared frame. A filter manager chosen by
 * that layout binds the controls. Pressing the apply button makes the manager apply its values,
 * tells the target fragment which filter changed, and closes the sheet. The target fragment must
 * implement IViewFilterProvider, or OnCreateView throws.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Cylera.Mobile.TeetimeResult.Droid.Views;
using Cylera.Mobile.TeetimeResult.Droid.Views.Filters;
using Cylera.Mobile.TeetimeResult.Droid.Views.Utils;
using Cylera.Mobile.TeetimesResult.Models;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.Droid.FacilitySearch.Filters;
using Google.Android.Material.BottomSheet;
using TextViewStyles = CyleRa.CoursePlay.Droid.Util.TextViewStyles;
using UiUtils = Cylera.Mobile.TeetimeResult.Droid.Views.Utils.UiUtils;

namespace CyleRa.Droid.FacilitySearch
{
    public class FilterBottomSheetCourseApp : BottomSheetDialogFragment
    {
        private BaseFilterManager _filterManager = null;

        protected int layout;
        protected TeeTimesFilterType filterType;
        private TextView _filterNowBtn;

        public static string LayoutTag => "FILTER_LAYOUT_FilterBottomSheet";
        public static string FilterChipTag => "FILTER_CHIP_FilterBottomSheet";
        public static string HideMoreFiltersTag => "HIDE_MORE_FILTERS_FilterBottomSheet";

        public bool IsSamsung { get; set; }

        /// <summary>
        /// Resolved from TargetFragment on each access, so it follows whatever target was set
        /// before Show.
        /// </summary>
        protected IViewFilterProvider ViewProvider => this.TargetFragment as IViewFilterProvider;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            if (ViewProvider == null)
                throw new ViewProviderNotFoundException("TargetFragment is expected to be of the type:IViewFilterProvider");

            // With saved state, its stored value is used as is. Otherwise the arguments are read,
            // falling back to fragment_filter_bot_courseapp when no layout was passed. The filter
            // type follows the same order, with Default as its fallback.
            layout = savedInstanceState?.GetInt(LayoutTag) ?? Arguments.GetInt(LayoutTag, Resource.Layout.fragment_filter_bot_courseapp);

            filterType = (TeeTimesFilterType)(savedInstanceState?.GetInt(FilterChipTag) ?? Arguments.GetInt(FilterChipTag, ((int)TeeTimesFilterType.Default)));

            var hideMoreFilters = savedInstanceState?.GetBoolean(HideMoreFiltersTag) ?? Arguments.GetBoolean(HideMoreFiltersTag, false);

            var v = inflater.Inflate(Resource.Layout.fragment_filter_bottom, container, false);

            var filterBody = v.FindViewById<FrameLayout>(Resource.Id.fragment_filter_bottom_content);

            var body = inflater.Inflate(layout, null);
            // The filter body fills the frame's width and takes only the height it needs.
            filterBody.AddView(body, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent));

            // The manager is given the whole sheet view, which by now holds the inflated body.
            SetFilterManager(v);

            _filterNowBtn = v.FindViewById(Resource.Id.fragment_filter_bottom_filter)  as TextView;
            var applyAllFilters = v.FindViewById(Resource.Id.fragment_filter_bottom_allfilters);
            TextViewStyles.SetPrimaryStyleAsButton(_filterNowBtn);
            UiUtils.SetMargins(_filterNowBtn.Parent as View, 10, 20, 10, 10);
            // The "all filters" button is always hidden, so only the single apply button is
            // offered.
            applyAllFilters.Visibility = Android.Views.ViewStates.Gone;
            this._filterManager.Initialize(true);
            return v;
        }

        /// <summary>
        /// Each of the four layouts ShowFilter sends gets its own manager; any other layout leaves
        /// the manager null.
        /// </summary>
        private void SetFilterManager(View view)
        {
            if (layout == Resource.Layout.fragment_filter_courseapp_golfers)
            {
                _filterManager = new GolfersFilterManagerCourseApp(view);
            }
            else if (layout == Resource.Layout.fragment_filter_courseapp_holes)
            {
                _filterManager = new HolesFilterManagerCourseApp(view);
            }
            else if (layout == Resource.Layout.fragment_filter_time)
            {
                _filterManager = new TimeFilterManagerCourseApp(view);
            }
            else if (layout == Resource.Layout.fragment_filter_price)
            {
                _filterManager = new PriceFilterManagerCourseApp(view);
            }
        }

        public override void OnResume()
        {
            // Attached on resume and removed on pause, keeping a single subscription to the
            // button.
            _filterNowBtn.Click += filterNowBtn_Click;
            base.OnResume();
        }

        /// <summary>
        /// Applying comes before notifying, so the target relabels and reloads only after the
        /// manager has run.
        /// </summary>
        private void filterNowBtn_Click(object sender, EventArgs e)
        {
            this._filterManager.ApplyFilters();
            ViewProvider.OnFilterUpdated(filterType);
            Dismiss();
        }

        public override void OnPause()
        {
            _filterNowBtn.Click -= filterNowBtn_Click;
            base.OnPause();
        }

        /// <summary>
        /// Stores the layout and filter type so a recreated sheet rebuilds the same filter; the
        /// hide flag is not stored.
        /// </summary>
        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            outState.PutInt(LayoutTag, this.layout);
            outState.PutInt(FilterChipTag, (int)this.filterType);
        }
    }
}
