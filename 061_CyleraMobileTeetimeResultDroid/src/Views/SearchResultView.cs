/*
 * Shows search results for tee times in a fragment: a list, a collapsing app bar, filter chips,
 * two floating buttons and a top announcement web view. A view model created in OnCreate loads the
 * results and reports back through the ISearchResultViewManager callbacks. Those callbacks swap
 * the list adapter, update the chip labels, or show an error layout in place of the list, with the
 * UI work run through Activity.InvokeActionOnUiThread. Scrolling the list reports each position
 * that newly comes on screen to the adapter's items, and scrolling the app bar blends the status
 * bar color between two theme colors. Subclasses supply the item click handling, the extra bottom
 * margin and whether the expanded tee time layouts are used.
 */
using System;
using Cylera.Mobile.TeetimesResult.ViewModels;
using Android.OS;
using Android.Views;
using Android.Util;
using AndroidX.SwipeRefreshLayout.Widget;
using Google.Android.Material.AppBar;
using Cylera.Mobile.TeetimesResult.Models;
using System.Collections.Generic;
using Android.Widget;
using System.Net;
using AndroidX.Fragment.App;
using Cylera.Mobile.TeetimeResult.Droid.Views.Filters;
using AndroidX.RecyclerView.Widget;
using Cylera.Mobile.TeetimeResult.Droid.Helpers;
using Android.Graphics;
using CyleRa.Mobile.AppStyle.Droid;
using Cylera.Mobile.TeetimesResult.Exceptions;
using Cylera.Mobile.TeetimeResult.Droid.Views.Utils;
using Cylera.Mobile.TeetimeResult.Droid.Views.FacilityTeetimesResult;
using AndroidX.Core.Content;
using AndroidX.Core.Graphics;
using Android.Animation;
using Cylera.Mobile.TeetimesResult.Models.Api;
using Android.Webkit;

namespace Cylera.Mobile.TeetimeResult.Droid.Views
{
    /// <summary>
    /// Main View for the SearchResult, a fragment to show items aggregated by search Date and Filters results
    /// </summary>
    public abstract class SearchResultView : Fragment, ISearchResultViewManager, IViewFilterProvider, IDatePickerProvider, IMultirateActionsProvider
    {
        /// <summary>
        /// Stays true until the first results load; while true, UpdateChipsLabel leaves the chips
        /// Invisible, and the first load shows them and plays the chip scroll animation.
        /// </summary>
        protected bool firstTime = true;
        protected SwipeRefreshLayout swipeRefresh;
        protected View scrollChips;
        /// <summary>
        /// Status bar color at the top of the app bar's scroll (primary) and at full collapse
        /// (grey_200); currentColor holds the blend for the present offset so OnResume can put it
        /// back.
        /// </summary>
        protected int initColor;
        protected int endColor;
        protected int currentColor;
        protected AppBarLayout appBar;
        /// <summary>
        /// Baseline system UI flags read from the list at view creation; TintStatusBar either
        /// restores them or adds LightStatusBar on top of them.
        /// </summary>
        protected int flags;

        /// <summary>
        /// Extra pixels added below both floating buttons, on top of their own bottom margins.
        /// </summary>
        protected abstract float BottomMargin { get; }

        /// <summary>
        /// Chooses the expanded variants used across this class: the slow fling listener, the hot
        /// deal chip icon and filter layout, the adapter, the all-filters dialog and the multirate
        /// sheet.
        /// </summary>
        protected abstract bool UseExpandedTeetimeView { get; }

        public abstract void OnItemClick(ItemResult item);

        public abstract void OnTeetimeSelected(ItemTeetimeResult item);

        public abstract void OnTeetimeSelected(RollTeeTime item);

        protected RecyclerView RecyclerView { get; set; }

        protected WebView TopAnnoucementWebview { get; set; }

        protected View TopAnnoucementView { get; set; }

        protected SearchResultAdapter Adapter { get; set; }

        public ItemTeetimeResult SelectedItemResult { get; set; }

        protected TextView DateSelector { get; set; }

        protected TextView PlaceSelector { get; set; }

        public SearchResultViewModel ViewModel { get; private set; }

        public bool IsTeetimeFilter { get { return false; } }

        /// <summary>
        /// Screen size in pixels, computed on the first scroll report and kept for later ones.
        /// </summary>
        protected Rect screenRect;

        /// <summary>
        /// Receives how far the app bar has scrolled as a percentage from 0 to 100, not as a
        /// fraction.
        /// </summary>
        protected Action<float> OnAppBarExpanding { private get; set; }

        public bool IsSamsung { get; set; }

        /// <summary>
        /// Adapter positions already reported as visible, so each position is reported once per
        /// stay on screen; null until the first scroll report or after
        /// RecyclerViewScrollReportReset.
        /// </summary>
        private HashSet<int> itemsPreviouslyVisible;
        private TextView chipHotdeal;
        private TextView chipSort;
        private TextView chipTime;
        private TextView chipHoles;
        private TextView chipPrice;
        private TextView chipGolfers;
        private TextView chipDistance;
        private TextView chipMedia;
        private TextView chipPrivateCourses;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Keeps a view model already set on this instance and only builds a new one through
            // the overridable CreateViewModel when none exists.
            ViewModel = ViewModel ?? CreateViewModel();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_search_result, container, false);

            RecyclerView = view.FindViewById<RecyclerView>(Resource.Id.recyclerview);
            TopAnnoucementView = view.FindViewById(Resource.Id.topAnnoucement);
            TopAnnoucementWebview = TopAnnoucementView.FindViewById<WebView>(Resource.Id.topAnnoucementWebview);
                var wvc = new CustomWebViewClient();
                // If the announcement page fails to load, the web view is given a blank page and
                // the whole announcement area is hidden; OnTopAnnouncementLoaded is what makes it
                // visible.
                wvc.Error += (sender, e) =>
                {
                    TopAnnoucementWebview.LoadData("<html style='background:#ccc'></html>", "text/html; charset=UTF-8", null);
                    TopAnnoucementView.Visibility = ViewStates.Gone;
                };
                TopAnnoucementWebview.SetWebViewClient(wvc);
                TopAnnoucementWebview.SetWebChromeClient(new WebChromeClient());
            DateSelector = view.FindViewById<TextView>(Resource.Id.date_selector);
            PlaceSelector = view.FindViewById<TextView>(Resource.Id.place_selector);

            DateSelector.Click += OnDatePress;
            PlaceSelector.Click += OnPlacePress;
            DrawableModifier.TintDrawablesRelative(Android.Resource.Color.White, DateSelector, PlaceSelector);

            swipeRefresh = view.FindViewById<SwipeRefreshLayout>(Resource.Id.swiperefresh);
            SwipeRefreshUtil.SetSwipeRefreshColors(swipeRefresh);
            // Pull-to-refresh reloads with true, the same argument that filter changes use, while
            // OnResume passes false.
            swipeRefresh.Refresh += (sender, e) =>
            {
                ViewModel.LoadResults(true);
            };

            appBar = view.FindViewById<AppBarLayout>(Resource.Id.appbar);
            flags = (int)RecyclerView.SystemUiVisibility;
            initColor = ContextCompat.GetColor(Activity, Resource.Color.primary);
            endColor = ContextCompat.GetColor(Activity, Resource.Color.grey_200);
            currentColor = initColor;

            appBar.OffsetChanged += (sender, e) =>
            {
                // Turns the offset into a percentage of the total scroll range and then into a 0
                // to 1 fraction for the color blend; for example an offset of -150 with a range of
                // 300 gives 50 percent, fraction 0.5, a color halfway from primary to grey_200.
                float percentage = (Math.Abs(e.VerticalOffset) * 100f) / appBar.TotalScrollRange;
                float step = percentage / 100;
                var fraction = step;
                currentColor = (int)new ArgbEvaluator().Evaluate(fraction, initColor, endColor);

                TintStatusBar(currentColor);

                OnAppBarExpanding?.Invoke(percentage);
            };

            //// Get FABs
            var filterFab = view.FindViewById(Resource.Id.fab_filters);
            var mapFab = view.FindViewById(Resource.Id.fab_map);

            //// Listen FABs
            filterFab.Click += OnFiltersPress;
            mapFab.Click += OnMapPress;

            int margin = (int)Activity.Resources.GetDimension(Resource.Dimension.fab_margin);
            int bottomMargin = (int)Activity.Resources.GetDimension(Resource.Dimension.fab_map_bottom_margin);
            // The filter button sits fab_margin above the bottom and the map button sits
            // fab_map_bottom_margin above it, and each gets BottomMargin added; for example a
            // margin of 16 with a BottomMargin of 56 puts the filter button 72 pixels up.
            filterFab.SetMargins(margin, margin, margin, margin + (int)BottomMargin);
            mapFab.SetMargins(margin, margin, margin, bottomMargin + (int)BottomMargin);

            var layoutManager = new LinearLayoutManager(Activity.ApplicationContext);
            RecyclerView.SetLayoutManager(layoutManager);
            RecyclerView.SetItemAnimator(new DefaultItemAnimator());
            // Removing the handler before adding it keeps a single subscription on this list.
            RecyclerView.ScrollChange -= OnRecyclerViewScrollChange;
            RecyclerView.ScrollChange += OnRecyclerViewScrollChange;

            if (UseExpandedTeetimeView)
            {
                // Only the expanded layout gets a custom fling listener; otherwise the list keeps
                // the default fling behavior.
                RecyclerView.OnFlingListener onFlingListener = CreateFlingListener(RecyclerView);
                RecyclerView.SetOnFlingListener(onFlingListener);
            }

            scrollChips = view.FindViewById(Resource.Id.chips_scroll);
            // Must run after scrollChips is found, because SetChipsVisibility, called from
            // UpdateChipsLabel inside InitializeChips, sets that view's visibility.
            InitializeChips(view);
            return view;
        }

        protected virtual void RecyclerViewScrollReportReset()
        {
            // Clearing the set makes every position now on screen count as newly visible, so the
            // scan that follows reports all of them again; the handler ignores its arguments, so
            // passing nulls is fine.
            itemsPreviouslyVisible = null;
            OnRecyclerViewScrollChange(null, null);
        }

        protected virtual Rect CalculateScreenRect()
        {
            // Left and top stay 0, so the rectangle spans the whole display from the origin.
            var rect = new Rect();
            DisplayMetrics displayMetrics = this.Resources.DisplayMetrics;
            rect.Right = displayMetrics.WidthPixels;
            rect.Bottom = displayMetrics.HeightPixels;
            return rect;
        }

        protected virtual Rect GetViewVisibleRect(View view)
        {
            var rect = new Rect();
            // Asks the list for the part of the child view that is not clipped;
            // OnRecyclerViewScrollChange reads only its Top.
            RecyclerView.GetChildVisibleRect(view, rect, null);
            return rect;
        }

        protected virtual void OnRecyclerViewScrollChange(object sender, View.ScrollChangeEventArgs e)
        {
            // This method checks to see which items in the RecyclerView became visible on screen, flagging the item's will display
            // appropriately.  Note that it needs to check whether or not the last item is visible on screen, or just below it.

            if (screenRect == null)
            {
                screenRect = CalculateScreenRect();
            }

            if (itemsPreviouslyVisible == null)
            {
                itemsPreviouslyVisible = new HashSet<int>();
            }

            var layoutManager = RecyclerView?.GetLayoutManager() as LinearLayoutManager;
            if (layoutManager == null)
                return;

            int firstVisibleItemPosition = layoutManager.FindFirstVisibleItemPosition();
            int lastVisibleItemPosition = layoutManager.FindLastVisibleItemPosition();

            // Special handling for the last item, as its top has to be within the screen
            View lastVisibleView = layoutManager.FindViewByPosition(lastVisibleItemPosition);
            if (lastVisibleView != null)
            {
                Rect viewBounds = GetViewVisibleRect(lastVisibleView);
                // The layout manager counts a view as visible even when its top sits at or below
                // the screen bottom, so such a last item is dropped from the range; for example
                // with positions 3 to 7 on screen and item 7 starting below the bottom edge, only
                // 3 to 6 are checked.
                if (viewBounds.Top >= screenRect.Bottom)
                {
                    lastVisibleItemPosition--;
                }
            }

            // Check to see visible items have become visible
            for (int i = firstVisibleItemPosition; i <= lastVisibleItemPosition; i++)
            {
                if (!itemsPreviouslyVisible.Contains(i))
                {
                    OnItemBecameVisible(i);
                    // Ad it to our list of already tracked items
                    itemsPreviouslyVisible.Add(i);
                }
            }

            // Forget the items that are no longer visible.
            itemsPreviouslyVisible.RemoveWhere(x => x < firstVisibleItemPosition || x > lastVisibleItemPosition);
        }

        protected virtual void OnItemBecameVisible(int position)
        {
            // No adapter or no item list means nothing can be told; this covers scroll events that
            // arrive before results load.
            if (Adapter == null)
                return;

            var item = Adapter.Items;

            if (item == null)
                return;

            // Hands the position to the adapter's item collection through ExecuteWillDisplay,
            // which does the per-item display handling.
            item.ExecuteWillDisplay(position);
        }

        /// <summary>
        /// A hook for screens that follow the results shown; the items report their own display.
        /// </summary>
        public virtual void OnItemDisplayed(ItemResult item)
        {
        }

        protected virtual RecyclerView.OnFlingListener CreateFlingListener(RecyclerView recyclerView)
        {
            // Installed only when UseExpandedTeetimeView is true; subclasses can override this to
            // give a different listener.
            return new OnSlowFlingListener(recyclerView, 5000);
        }

        protected virtual void OnDatePress(object sender, EventArgs args)
        {
            // Opens the date picker with this fragment as its IDatePickerProvider, which supplies
            // InitDatetime and YearsInAdvance and receives OnDateSelected.
            DatePickerFragment.Show(this);
        }

        protected virtual void OnPlacePress(object sender, EventArgs args)
        {
            // Not implemented
        }

        protected virtual void OnFiltersPress(object sender, EventArgs args) => ShowAllFilters();

        protected virtual void OnMapPress(object sender, EventArgs args) => ShowMap();

        protected virtual void ShowMap()
        {
        }


        /// <summary>
        /// Subclasses override this to supply their own view model; it is called once from OnCreate
        /// when none is set yet.
        /// </summary>
        protected virtual SearchResultViewModel CreateViewModel() => new SearchResultViewModel(this, true);

        private void InitializeChips(View view)
        {
            chipHotdeal = view.FindViewById<TextView>(Resource.Id.chip_hotdeal);
            chipSort = view.FindViewById<TextView>(Resource.Id.chip_sort);
            chipTime = view.FindViewById<TextView>(Resource.Id.chip_time);
            chipHoles = view.FindViewById<TextView>(Resource.Id.chip_holes);
            chipPrice = view.FindViewById<TextView>(Resource.Id.chip_price);
            chipGolfers = view.FindViewById<TextView>(Resource.Id.chip_golfers);
            chipDistance = view.FindViewById<TextView>(Resource.Id.chip_distance);
            chipMedia = view.FindViewById<TextView>(Resource.Id.chip_media);
            chipPrivateCourses = view.FindViewById<TextView>(Resource.Id.chip_privateCourses);

            // The hot deal chip's start icon depends on the layout mode, while its end icon is
            // always the expand arrow.
            var iconHotDeal = UseExpandedTeetimeView ? Resource.Drawable.ic_elrelix_deal_tag : Resource.Drawable.ic_hot_deal_midium;
            chipHotdeal.SetCompoundDrawablesRelativeWithIntrinsicBounds(iconHotDeal, 0, Resource.Drawable.ic_expand_arrow_midium, 0);

            // Each chip opens the single-filter sheet for its own filter type.
            chipHotdeal.Click += (sender, e) => ShowFilter(TeeTimesFilterType.HotDeals);
            chipSort.Click += (sender, e) => ShowFilter(TeeTimesFilterType.SortBy);
            chipTime.Click += (sender, e) => ShowFilter(TeeTimesFilterType.Time);
            chipHoles.Click += (sender, e) => ShowFilter(TeeTimesFilterType.Holes);
            chipPrice.Click += (sender, e) => ShowFilter(TeeTimesFilterType.Price);
            chipGolfers.Click += (sender, e) => ShowFilter(TeeTimesFilterType.Players);
            chipDistance.Click += (sender, e) => ShowFilter(TeeTimesFilterType.Distance);
            chipMedia.Click += (sender, e) => ShowFilter(TeeTimesFilterType.Media);
            chipPrivateCourses.Click += (sender, e) => ShowFilter(TeeTimesFilterType.PrivateCourses);

            // The hot deal chip gets its own tint and every other chip shares the blue tint.
            DrawableModifier.TintDrawablesRelative(Resource.Color.filter_chips_hot_deal_tint, chipHotdeal);
            DrawableModifier.TintDrawablesRelative(Resource.Color.filter_chips_blue_tint,
                                                    chipSort,
                                                    chipTime,
                                                    chipHoles,
                                                    chipPrice,
                                                    chipGolfers,
                                                    chipDistance,
                                                    chipMedia,
                                                    chipPrivateCourses);
            UpdateChipsLabel();
        }

        protected virtual void SetChipsVisibility(ViewStates state)
        {
            chipHotdeal.Visibility = state;
            chipSort.Visibility = state;
            chipTime.Visibility = state;
            chipHoles.Visibility = state;
            chipPrice.Visibility = state;
            chipGolfers.Visibility = state;
            chipDistance.Visibility = state;
            // The media and private course chips are set to Gone whatever state is passed, so only
            // the other seven chips and the scroll row follow the argument.
            chipMedia.Visibility = ViewStates.Gone;
            chipPrivateCourses.Visibility = ViewStates.Gone;

            if (ViewModel.Filters.HidePrivateCourseFilter)
            {
                chipPrivateCourses.Visibility = ViewStates.Gone;
            }

            scrollChips.Visibility = state;
        }

        protected virtual void UpdateChipsLabel()
        {
            // The chips are hidden while their text changes and are shown again at the end,
            // Invisible before the first results and Visible afterwards.
            SetChipsVisibility(ViewStates.Gone);
            var filterManager = ViewModel.Filters;

            chipHotdeal.Text = filterManager.HotDealsOnly ? "ONLY" : "OFF";
            chipSort.Text = GetString(filterManager.Sorting).ToUpper();
            // TimeFilterManager.GetLabel returns a pair, and only its first item becomes the chip
            // text.
            chipTime.Text = TimeFilterManager.GetLabel(filterManager.MinHour, filterManager.MaxHour).Item1.ToUpper();
            chipHoles.Text = filterManager.NumberOfHoles.GetStringValue().ToUpper();
            chipPrice.Text = PriceFilterManager.GetStringValue(filterManager.MinPrice, filterManager.MaxPrice, ViewModel.Config.CurrencySymbol).ToUpper();
            chipGolfers.Text = GolfersFilterManager.GetStringValue(filterManager.Players).ToUpper();
            // Distance is shown as the raw number with an "mi" suffix and is not upper-cased,
            // unlike the other chips.
            chipDistance.Text = $"{filterManager.DistanceInMiles}mi";
            chipMedia.Text = filterManager.MediaOn ? "IMAGES ON" : "IMAGES OFF";
            chipPrivateCourses.Text = filterManager.PrivateCoursesOnly ? "PRIVATE" : "ALL";

            SetChipsVisibility(firstTime ? ViewStates.Invisible : ViewStates.Visible);
        }

        protected virtual string GetString(TeetimesResult.Models.TeetimeSortingType type)
        {
            // Returns an empty label when the fragment is detached or being removed, because
            // resource lookups need an attached fragment.
            if (this.IsDetached || this.IsRemoving)
                return string.Empty;

            switch (type)
            {
                case TeetimesResult.Models.TeetimeSortingType.StartTime: return GetString(Resource.String.filter_sort_by_time);
                case TeetimesResult.Models.TeetimeSortingType.Distance: return GetString(Resource.String.filter_sort_by_distance);
                case TeetimesResult.Models.TeetimeSortingType.Price: return GetString(Resource.String.filter_sort_by_price);
                case TeetimesResult.Models.TeetimeSortingType.Rating: return GetString(Resource.String.filter_sort_by_rating);
                case TeetimesResult.Models.TeetimeSortingType.Relevance: return GetString(Resource.String.filter_sort_by_relevance);
                case TeetimesResult.Models.TeetimeSortingType.Alphabetical: return GetString(Resource.String.filter_sort_by_name);
            }
            // Any sort type not listed above gets the distance label.
            return GetString(Resource.String.filter_sort_by_distance);
        }

        protected virtual void ShowFilter(TeetimesResult.Models.TeeTimesFilterType filterType)
        {
            // A layout id of 0 means the filter type matched no case, and then no sheet is shown
            // and no tap hook runs; a theme id of 0 leaves the sheet's default style in place.
            int layoutId = 0;
            int themeId = 0;
            switch (filterType)
            {
                case TeeTimesFilterType.HotDeals:
                    // Hot deals and media are the only filters that set a switch theme; hot deals
                    // also picks its layout from the layout mode.
                    layoutId = UseExpandedTeetimeView ? Resource.Layout.layout_filter_expanded_deal_time : Resource.Layout.layout_filter_hotdeal;
                    themeId = Resource.Style.SwitchThemeYellow;
                    break;
                case TeeTimesFilterType.SortBy:
                    layoutId = Resource.Layout.layout_filter_sortby;
                    break;
                case TeeTimesFilterType.Distance:
                    layoutId = Resource.Layout.layout_filter_distance;
                    break;
                case TeeTimesFilterType.Time:
                    layoutId = Resource.Layout.layout_filter_time;
                    break;
                case TeeTimesFilterType.Price:
                    layoutId = Resource.Layout.layout_filter_price;
                    break;
                case TeeTimesFilterType.Media:
                    layoutId = Resource.Layout.layout_filter_media;
                    themeId = Resource.Style.SearchFilterMediaSwitchTheme;
                    break;
                case TeeTimesFilterType.Players:
                    layoutId = Resource.Layout.layout_filter_golfers;
                    break;
                case TeeTimesFilterType.Holes:
                    layoutId = Resource.Layout.layout_filter_holes;
                    break;
                case TeeTimesFilterType.PrivateCourses:
                    layoutId = Resource.Layout.layout_filter_private_courses;
                    break;
            }

            if (layoutId != 0)
            {
                var filter = new FilterBottomSheet { IsSamsung = IsSamsung };
                // The sheet gets this fragment as its target and learns which layout to inflate
                // and which chip opened it from the arguments bundle.
                filter.SetTargetFragment(this, 0);
                filter.Arguments = new Bundle();
                filter.Arguments.PutInt(FilterBottomSheet.LayoutTag, layoutId);
                filter.Arguments.PutInt(FilterBottomSheet.FilterChipTag, (int)filterType);

                if (themeId != 0)
                {
                    filter.SetStyle(DialogFragment.StyleNormal, themeId);
                }

                // The tag is "filter" followed by the layout id, so each filter layout gets a
                // different tag.
                filter.Show(FragmentManager, $"filter{layoutId}");

                // The tap hook runs only after the sheet has been asked to show.
                OnSingleFilterTap(filterType);
            }
        }

        public virtual void ShowAllFilters()
        {
            // Opens the all-filters dialog in the child fragment manager, while single-filter
            // sheets use FragmentManager.
            AllFiltersViewDialog.Show(ChildFragmentManager, new AllFiltersViewDialog(), UseExpandedTeetimeView);
        }

        public virtual void IsBusy(bool busy)
        {
            Activity.InvokeActionOnUiThread(() =>
            {
                // Drives the pull-to-refresh spinner from the view model's busy state.
                swipeRefresh.Refreshing = busy;
            });
        }

        public virtual void OnError(Exception ex)
        {
            Activity.InvokeActionOnUiThread(() =>
            {
                // A generic error dialog that cannot be dismissed by tapping outside it; its OK
                // button does nothing beyond closing the dialog. The exception is not shown.
                Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(Activity);
                alert.SetTitle(Resource.String.error_message_title_ttr);
                alert.SetMessage(Resource.String.error_message_ttr);
                alert.SetCancelable(false);

                alert.SetPositiveButton(Resource.String.error_message_ok_ttr, delegate { });
                alert.Show();
            });
        }

        public virtual void OnInitialized()
        {
            // Not implemented
        }

        public virtual void OnItemResultClick(ItemResult item)
        {
            Activity.InvokeActionOnUiThread(() =>
            {
                OnItemClick(item);
            });
        }

        public virtual void OnResultsLoaded(List<ItemResult> items, bool IsTimeToRefresh = false)
        {
            // A detached fragment has no Activity, and then the results are dropped.
            if (Activity == null)
                return;

            Activity.InvokeActionOnUiThread(() =>
            {
                Adapter = GetViewAdapter(items);

                // Run on UI thread
                RecyclerView?.SwapAdapter(Adapter, false);

                swipeRefresh.Refreshing = false;

                // On the first load the chips are revealed and scrolled into place; on later loads
                // the visibility tracking is reset once the list has laid out its new children, so
                // items on screen are reported for the new data.
                if (firstTime)
                {
                    firstTime = false;
                    SetChipsVisibility(ViewStates.Visible);
                    AnimateChips();
                }
                else
                {
                    // Do it after items present in recyclerview
                    RecyclerView?.Post(() =>
                    {
                        RecyclerViewScrollReportReset();
                    });
                }

                // firstTime is already false here, so UpdateChipsLabel always ends with the chips
                // Visible after results load.
                UpdateChipsLabel();
            });
        }

        protected virtual SearchResultAdapter GetViewAdapter(List<ItemResult> items)
        {
            // The adapter shows images only when the view model reports media on, and it treats a
            // missing view model as off.
            return new SearchResultAdapter(this, items, UseExpandedTeetimeView, ViewModel?.IsMediaOn ?? false);
        }

        protected virtual SearchResultAdapter GetViewAdapter(int layoutResId)
        {
            // Builds an adapter that shows the single given layout in place of results;
            // ShowErrorPage uses it.
            return new SearchResultAdapter(this, layoutResId);
        }

        protected virtual void AnimateChips()
        {
            // Scrolls the chip row from its right edge back to the start over 1300 ms.
            Animator anim = ObjectAnimator.OfInt(scrollChips, "scrollX", scrollChips.Right, 0).SetDuration(1300);
            anim.Start();
        }

        protected virtual void ShowErrorPage(int layout)
        {
            // Replaces the result list with an adapter for one error layout, refreshes the chip
            // labels and stops the spinner.
            Adapter = GetViewAdapter(layout);
            RecyclerView.SetAdapter(Adapter);
            UpdateChipsLabel();
            swipeRefresh.Refreshing = false;
        }


        public virtual void OnCurrentLocationError(Exception ex)
        {
            Activity.InvokeActionOnUiThread(() =>
            {
                ShowErrorPage(Resource.Layout.layout_error_location);
            });
        }

        public virtual void OnApiResultError(Exception ex, HttpStatusCode statusCode)
        {
            Activity.InvokeActionOnUiThread(() =>
            {
                ShowErrorPage(Resource.Layout.layout_error_no_api_error);
            });
        }

        public virtual void OnConnectivityError(Exception ex)
        {
            Activity.InvokeActionOnUiThread(() =>
            {
                ShowErrorPage(Resource.Layout.layout_error_no_signal);
            });
        }

        public virtual void OnInitializationError(ModuleDependencyException ex)
        {
            Activity.InvokeActionOnUiThread(() =>
            {
                // Initialization failures reuse the generic error dialog rather than an error page
                // in the list.
                OnError(ex);
            });
        }

        public virtual void ActiveSearchDateCorrected(DateTime datetime)
        {
            Activity.InvokeActionOnUiThread(() =>
            {
                // The date argument is not used; the label is read from the view model's formatted
                // active date.
                DateSelector.Text = ViewModel.ActiveSearchDateFormatted;
            });
        }

        public override void OnResume()
        {
            base.OnResume();
            // Reloads with false on every resume and restores the status bar color for the current
            // app bar position, which OnPause replaced with initColor.
            ViewModel.LoadResults(false);
            TintStatusBar(currentColor);
        }

        public override void OnPause()
        {
            base.OnPause();
            TintStatusBar(initColor);
        }

        protected virtual void TintStatusBar(int color)
        {
            // The cutoff is the midpoint between the luminances of the two end colors; a blend
            // darker than or equal to it keeps the baseline flags, and a lighter one adds
            // LightStatusBar so the status bar icons turn dark.
            var lum = ColorUtils.CalculateLuminance(initColor);
            var lumTo = ColorUtils.CalculateLuminance(endColor);
            var cuttOff = (lum + lumTo) / 2;
            var currentLum = ColorUtils.CalculateLuminance(color);

            //change status bar
            if (currentLum <= cuttOff)
            {
                // LightStatusBar and these status bar changes are applied only on API 23 and
                // above.
                if ((int)Build.VERSION.SdkInt >= 23)
                {
                    appBar.SystemUiVisibility = (StatusBarVisibility)flags;
                }
            }
            else
            {
                if ((int)Build.VERSION.SdkInt >= 23)
                {
                    appBar.SystemUiVisibility = (StatusBarVisibility)(flags |
                                                        (int)SystemUiFlags.LightStatusBar);
                }
            }

            if ((int)Build.VERSION.SdkInt >= 23)
            {
                //button color is handled with the above block
                Activity?.Window?.SetStatusBarColor(new Android.Graphics.Color(color));
            }
        }

        public virtual void UserPreferedLocationCorrected(UserPreferedLocation location)
        {
            Activity.InvokeActionOnUiThread(() =>
            {
                // The device's current location shows a fixed label; any other saved place shows
                // its own name.
                if (location is UserCurrentLocation)
                {
                    PlaceSelector.Text = "Near Me...";
                }
                else
                {
                    PlaceSelector.Text = location.Name;
                }
            });
        }

        public virtual void OnNoResultsLoaded()
        {
            Activity.InvokeActionOnUiThread(() =>
            {
                ShowErrorPage(Resource.Layout.layout_error_noresult);
            });
        }

        public virtual void OnFilterUpdated(TeeTimesFilterType filterType)
        {
            // A change from a single sheet runs the apply hook first, then relabels the chips,
            // reloads and runs the search hook.
            OnSingleFilterApply(filterType);
            OnFiltersUpdated();
        }

        public virtual void OnFiltersUpdated()
        {
            // The chips are relabeled from the filter state before the reload starts.
            UpdateChipsLabel();
            ViewModel.LoadResults(true);
            OnFilterSearch();
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            // The view model is disposed with the fragment, and its null check covers a destroy
            // that runs before a view model was ever set.
            ViewModel?.Dispose();
        }

        public virtual void OnTopAnnouncementLoaded(ItemAdsResult topAnnouncement)
        {
            Activity.InvokeActionOnUiThread(() =>
            {
                // The area is shown once loading starts; the client's error handler hides it again
                // if the page fails.
                TopAnnoucementWebview.LoadUrl(topAnnouncement.UrlPath);
                TopAnnoucementView.Visibility = ViewStates.Visible;
            });
        }

        /// <summary>
        /// Empty hooks that subclasses can override; they run when a chip opens its sheet, when a
        /// single filter is applied and after filters trigger a new search.
        /// </summary>
        protected virtual void OnSingleFilterTap(TeeTimesFilterType filterType)
        {
        }

        protected virtual void OnSingleFilterApply(TeeTimesFilterType filterType)
        {
        }

        protected virtual void OnFilterSearch()
        {
        }

        /// <summary>
        /// These two members serve IDatePickerProvider: the picker starts at the view model's
        /// active search date and is given a fixed YearsInAdvance of 1.
        /// </summary>
        public DateTime InitDatetime => ViewModel.ActiveSearchDate;

        public int YearsInAdvance => 1;

        /// <summary>
        /// The chosen date goes straight to the view model; the date label changes later, when the
        /// view model calls ActiveSearchDateCorrected.
        /// </summary>
        public virtual void OnDateSelected(DateTime date) => ViewModel.SetSearchDate(date);

        public void OnTeetimeError(Exception ex, string errorMessage)
        {
            // Not implemented
        }

        public void ShowMultipleRateItem(ItemTeetimeResult item)
        {
            // The item is stored in the public SelectedItemResult before the sheet is shown, so it
            // is already set when the sheet runs with this fragment as its target.
            SelectedItemResult = item;
            var fragment = new MultirateBottomSheetDialogFragment(UseExpandedTeetimeView);
            fragment.SetTargetFragment(this, 0);
            fragment.Show(FragmentManager, MultirateBottomSheetDialogFragment.TagName);
        }
    }
}
