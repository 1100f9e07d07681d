/*
 * Shows a bottom sheet with a single filter section, chosen by the layout id in the arguments.
 * OnCreateView reads the layout and the chip type from saved state or arguments, places the layout
 * inside the sheet's frame, and picks the matching filter manager. The apply button writes that
 * manager's value and tells the host fragment which chip changed. The other button hands over to
 * the host's full filter view. OnSaveInstanceState stores the layout and chip type so a recreated
 * sheet shows the same section.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using Google.Android.Material.BottomSheet;
using CyleRa.Droid.Views;
using Cylera.Mobile.TeetimesResult.Models;
using Fragment = AndroidX.Fragment.App.Fragment;
using Cylera.Mobile.TeetimeResult.Droid.Views.Utils;
using Android.Runtime;
using Cylera.Mobile.TeetimeResult.Droid.Views.FacilitySummaryResult.SearchResult.Filters;

namespace Cylera.Mobile.TeetimeResult.Droid.Views.Filters
{
    public class FilterBottomSheet : BottomSheetDialogFragment
    {
        public static string LayoutTag => "FILTER_LAYOUT_" + nameof(FilterBottomSheet);
        public static string FilterChipTag => "FILTER_CHIP_" + nameof(FilterBottomSheet);
        public static string HideMoreFiltersTag => "HIDE_MORE_FILTERS_" + nameof(FilterBottomSheet);

        public bool IsSamsung { get; set; }

        /// <summary>
        /// The host is the target fragment, and OnCreateView throws if it does not implement
        /// IViewFilterProvider.
        /// </summary>
        protected IViewFilterProvider ViewProvider => TargetFragment as IViewFilterProvider;
        protected int layout;
        protected TeeTimesFilterType filterType;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            if (ViewProvider == null)
                throw new ViewProviderNotFoundException("TargetFragment is expected to be of the type:IViewFilterProvider");
          
            layout = savedInstanceState != null
                ? savedInstanceState.GetInt(LayoutTag)
                : Arguments.GetInt(LayoutTag, Resource.Layout.layout_filter_hotdeal);

            // The chip type is also written in OnSaveInstanceState, so a restore keeps it;
            // hideMoreFilters comes from the arguments, which a restore keeps too.
            filterType = (TeeTimesFilterType) (savedInstanceState != null
                ? savedInstanceState.GetInt(FilterChipTag)
                : Arguments.GetInt(FilterChipTag));

            var hideMoreFilters = Arguments.GetBoolean(HideMoreFiltersTag, false);

            var view = inflater.Inflate(Resource.Layout.layout_filter_bottom_sheet, container, false);
            var frame = view.FindViewById<FrameLayout>(Resource.Id.container);

            // Inflating with no parent leaves the child without layout parameters, so the next
            // line sets them: full width, and a height that wraps the content.
            var child = inflater.Inflate(layout, null);

            frame.AddView(child, new ViewGroup.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent));
            BaseFilterManager filterManager = null;
            // The manager gets the whole sheet, not just the child, so its id lookups search the
            // inserted section. Both hot-deal layouts use the same manager.
            if (layout == Resource.Layout.layout_filter_hotdeal || layout == Resource.Layout.layout_filter_expanded_deal_time)
            {
                filterManager = new HotdealFilterManager(view);
            }
            else if (layout == Resource.Layout.layout_filter_distance)
            {
                filterManager = new DistanceFilterManager(view);
            }
            else if (layout == Resource.Layout.layout_filter_golfers)
            {
                filterManager = new GolfersFilterManager(view);
            }
            else if (layout == Resource.Layout.layout_filter_holes)
            {
                filterManager = new HolesFilterManager(view);
            }
            else if (layout == Resource.Layout.layout_filter_time)
            {
                filterManager = new TimeFilterManager(view);
            }
            else if (layout == Resource.Layout.layout_filter_price)
            {
                filterManager = new PriceFilterManager(view);
            }
            else if (layout == Resource.Layout.layout_filter_sortby)
            {
                filterManager = new SortFilterManager(view);
            }
            else if (layout == Resource.Layout.layout_filter_private_courses)
            {
                filterManager = new PrivateCoursesFilterManager(view);
            }else
            {
                // Any layout id not matched above is handled as the media section.
                filterManager = new MediaFilterManager(view);
            }

            var btn_filter_now = view.FindViewById(Resource.Id.btn_filter_now);
            var btnAllFilters = view.FindViewById(Resource.Id.btn_filter);
            // The layout and chip type survive a restore, but this flag comes only from the
            // arguments.
            btnAllFilters.Visibility = hideMoreFilters ? ViewStates.Gone : ViewStates.Visible;
            
            btn_filter_now.Click += (_,__) =>
            {
                filterManager.ApplyFilters();
                // The host is told only which chip type changed, not the new value, which is
                // already in the provider.
                ViewProvider.OnFilterUpdated(filterType);
                Dismiss();
            };

            btnAllFilters.Click += (_, __) =>
            {
                ViewProvider.ShowAllFilters();
                Dismiss();
            };

            // The manager is initialized after the buttons are wired; Initialize(true) loads the
            // stored value and adds its change handlers.
            filterManager.Initialize(true);

            return view;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            outState.PutInt(LayoutTag, layout);
            outState.PutInt(FilterChipTag, (int) filterType);
        }
    }
}
