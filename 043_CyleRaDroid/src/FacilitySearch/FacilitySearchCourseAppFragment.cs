/*
 * Drives the facility search list. A view model built in OnCreate loads results and calls back
 * into this fragment, its view manager, to show facilities, busy state and the corrected search
 * date. Each filter chip opens a bottom sheet that targets this fragment. When the sheet applies a
 * filter, OnFilterUpdated relabels the chip and reloads. Text typed into the name box filters
 * through the view model, and a date picker sets the search date. The filters provider comes from
 * the locator and is reset when the fragment is destroyed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.CardView.Widget;
using AndroidX.RecyclerView.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using Cylera.Mobile.TeetimeResult.Droid.Views;
using Cylera.Mobile.TeetimeResult.Droid.Views.Filters;
using Cylera.Mobile.TeetimeResult.Droid.Views.Utils;
using Cylera.Mobile.TeetimesResult.Models;
using Cylera.Mobile.TeetimesResult.Providers;
using Cylera.Mobile.TeetimesResult.ViewModels.Utils;
using CyleRa.Business;
using CyleRa.Business.FacilitySearch;
using CyleRa.Business.Features;
using CyleRa.Business.Services.CourseAppsApi;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.Droid.Base;
using CyleRa.Droid.Listeners;
using CyleRa.Droid.Setup;
using CyleRa.Mobile.AppTheme.Droid;

namespace CyleRa.Droid.FacilitySearch
{
    public class FacilitySearchCourseAppFragment : BaseFragment, IFeatureFragment, IFacilitySearchViewManager, SwipeRefreshLayout.IOnRefreshListener, IDatePickerProvider, IViewFilterProvider
    {
        private RecyclerView recyclerView;
        private TextView noItemsView;
        private SwipeRefreshLayout swipeRefresh;
        private FacilitySearchFacilitesAdapter adapter;

        private TextView playersFilterView;
        private TextView priceFilterView;
        private TextView timeFilterView;
        private TextView holesFilterView;
        private TextView dateTextView;
        private LinearLayout searchBar;
        private AppCompatEditText facilityNameInputView;
        private HorizontalScrollView filtersContainer;

        public GnFeatureZone Zone { get; set; }
        public FacilitySearchViewModel ViewModel { get; private set; }

        /// <summary>
        /// These are values this fragment exposes as the IDatePickerProvider passed to
        /// DatePickerFragment.Show. The start date is today and YearsInAdvance is one.
        /// </summary>
        public DateTime InitDatetime => DateTime.Today;
        public int YearsInAdvance => 1;
        public bool IsTeetimeFilter => false;

        /// <summary>
        /// Resolved from the locator on every access rather than cached, so each read gets whatever
        /// instance the locator holds at that moment.
        /// </summary>
        protected ITeetimesFiltersProvider Filters => Locator.Get<ITeetimesFiltersProvider>();



        /// <summary>
        /// The view model is created and its first load started here, before any view exists. Busy
        /// changes can therefore be reported before OnCreateView has assigned swipeRefresh, which
        /// IsBusy checks for.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            ViewModel = new FacilitySearchViewModel(this, Locator.Get<ITeeTimesService>(), Locator.Get<IGeolocatorProvider>(), Filters, Locator.Get<IConfigurationProvider>());
            ViewModel.Initialize(false);
            ViewModel.LoadResults();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View v = inflater.Inflate(Resource.Layout.fragment_facility_search_courseapp, container, false);
            recyclerView = v.FindViewById<RecyclerView>(Resource.Id.fragmentFacilitySearch_recyclerView);
            noItemsView = v.FindViewById<TextView>(Resource.Id.fragmentFacilitySearch_no_items_label);
            swipeRefresh = v.FindViewById<SwipeRefreshLayout>(Resource.Id.swipeRefresh);
            playersFilterView = v.FindViewById<TextView>(Resource.Id.fragmentCourseAppFacilties_filterBar_players);
            priceFilterView = v.FindViewById<TextView>(Resource.Id.fragmentCourseAppFacilties_filterBar_price);
            timeFilterView = v.FindViewById<TextView>(Resource.Id.fragmentCourseAppFacilties_filterBar_time);
            holesFilterView = v.FindViewById<TextView>(Resource.Id.fragmentCourseAppFacilties_filterBar_holes);
            dateTextView = v.FindViewById<TextView>(Resource.Id.fragmentCourseAppFacilties_filterBar_date_text);
            filtersContainer = v.FindViewById<HorizontalScrollView>(Resource.Id.fragmentCourseAppFacilties_filterBar_FiltersContainer);
            searchBar = v.FindViewById<LinearLayout>(Resource.Id.fragmentCourseAppFacilties_filterBar);
            facilityNameInputView = v.FindViewById<AppCompatEditText>(Resource.Id.fragmentCourseAppFacilties_filterBar_facilityName_inputText);

            swipeRefresh.SetOnRefreshListener(this);
            // Shows the spinner at once if the load started in OnCreate is still running.
            swipeRefresh.Refreshing = ViewModel.Busy;
            SetStyles();
            SetupFacilitiesRecyclerView();
            return v;
        }

        public override void OnResume()
        {
            // Handlers are attached on resume and removed on pause. Each subscription stays
            // single, so no handler fires twice after the fragment returns to the foreground.
            dateTextView.Click += DateTextView_Click;
            facilityNameInputView.TextChanged += FacilityNameInputView_TextChanged;
            playersFilterView.Click += PlayersFilterView_Click;
            priceFilterView.Click += PriceFilterView_Click;
            timeFilterView.Click += TimeFilterView_Click;
            holesFilterView.Click += HolesFilterView_Click;
            base.OnResume();
        }
        public override void OnPause()
        {
            dateTextView.Click -= DateTextView_Click;
            facilityNameInputView.TextChanged -= FacilityNameInputView_TextChanged;
            playersFilterView.Click -= PlayersFilterView_Click;
            priceFilterView.Click -= PriceFilterView_Click;
            timeFilterView.Click -= TimeFilterView_Click;
            holesFilterView.Click -= HolesFilterView_Click;
            base.OnPause();
        }

        public override void OnDestroy()
        {
            // Clears the filter values held by the shared provider, so the next user of the same
            // instance starts without this screen's choices.
            Filters.ResetAll();
            base.OnDestroy();
        }

        /// <summary>
        /// Set by a name change that differs from the view model's filter text, and cleared at the
        /// end of each OnFacilitiesLoaded. It tells an empty result from a name search apart from
        /// other empty results.
        /// </summary>
        private bool filteredByText = false;

        /// <summary>
        /// Marks the flag only when the text really differs from the view model's. It then always
        /// passes the text on, blank or not.
        /// </summary>
        private void FacilityNameInputView_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (ViewModel.FilterText != facilityNameInputView.Text)
                filteredByText = true;
            ViewModel.FilterFacilities(facilityNameInputView.Text);
        }

        private void DateTextView_Click(object sender, EventArgs e)
        {
            DatePickerFragment.Show(this);
        }

        /// <summary>
        /// Treats each filter label's parent as its CardView and gives it the primary style; the
        /// search bar gets the brand colour.
        /// </summary>
        private void SetStyles()
        {
            (playersFilterView.Parent as CardView).SetPrimaryStyleCardView();
            (priceFilterView.Parent as CardView).SetPrimaryStyleCardView();
            (timeFilterView.Parent as CardView).SetPrimaryStyleCardView();
            (holesFilterView.Parent as CardView).SetPrimaryStyleCardView();
            searchBar.SetBackgroundColor(DroidColors.BrandPrimary);
        }

        /// <summary>
        /// Maps the chip type to its bottom sheet layout; a type not listed leaves dialogLayout at
        /// 0 and nothing is shown. The sheet gets this fragment as its target so it can call
        /// OnFilterUpdated back. The layout id and filter type travel in its arguments. Its tag is
        /// "filter" plus the layout id, giving one tag per filter kind.
        /// </summary>
        protected virtual void ShowFilter(TeeTimesFilterType filterType)
        {
            int dialogLayout = 0;
            int dialogStyleLayout = 0;
            switch (filterType)
            {
                case TeeTimesFilterType.Time:
                    dialogLayout = Resource.Layout.fragment_filter_time;
                    break;
                case TeeTimesFilterType.Price:
                    dialogLayout = Resource.Layout.fragment_filter_price;
                    break;
                case TeeTimesFilterType.Players:
                    dialogLayout = Resource.Layout.fragment_filter_courseapp_golfers;
                    break;
                case TeeTimesFilterType.Holes:
                    dialogLayout = Resource.Layout.fragment_filter_courseapp_holes;
                    break;
            }

            if (dialogLayout != 0)
            {
                var filterFragment = new FilterBottomSheetCourseApp();
                filterFragment.SetTargetFragment(this, 0);
                filterFragment.Arguments = new Bundle();
                filterFragment.Arguments.PutInt(FilterBottomSheet.LayoutTag, dialogLayout);
                filterFragment.Arguments.PutInt(FilterBottomSheet.FilterChipTag, (int)filterType);
                if (dialogStyleLayout != 0)
                    filterFragment.SetStyle((int)Android.App.DialogFragmentStyle.Normal, dialogStyleLayout);

                filterFragment.Show(FragmentManager, string.Format("filter{0}", dialogLayout));
            }
        }

        /// <summary>
        /// Hides the filter bar only when this load followed a name change, returned nothing, and
        /// the box is not blank; any other load shows it. The check uses the list as received,
        /// before entries are dropped.
        /// </summary>
        public void OnFacilitiesLoaded(IList<FacilitySearchInfoViewModel> facilities)
        {
            if (filteredByText && (facilities == null || !facilities.Any()) && !string.IsNullOrWhiteSpace(facilityNameInputView.Text))
                filtersContainer.Visibility = ViewStates.Gone;
            else
                filtersContainer.Visibility = ViewStates.Visible;

            // Keeps only entries that have some price or time. One with PriceMin 0, PriceMax 0 and
            // both times null is removed, while PriceMin 0 with PriceMax 40 stays. A null list
            // stays null, and the adapter then reports zero items.
            facilities = facilities?
            .Where(r => r.PriceMin > 0 || r.PriceMax > 0 || r.TimeMin != null || r.TimeMax != null)
            .ToList();

            if (facilities != null && facilities.Any())
            {
                noItemsView.Visibility = Android.Views.ViewStates.Gone;
            }
            else
            {
                noItemsView.Visibility = Android.Views.ViewStates.Visible;
                noItemsView.Text = "Your search returned no matching facilities. Please modify your filters, change day, or search in a different area.";
            }

            // Cleared after every load, so a later filter or date change with no hits does not
            // hide the filter bar.
            filteredByText = false;

            adapter.SetData(facilities);
            adapter.NotifyDataSetChanged();
        }

        /// <summary>
        /// swipeRefresh is null until OnCreateView assigns it. The change is posted to the view's
        /// queue, so Refreshing is set on the UI thread whichever thread reported busy.
        /// </summary>
        public override void IsBusy(bool busy)
        {
            base.IsBusy(busy);
            if (swipeRefresh == null) return;

            swipeRefresh.Post(() => swipeRefresh.Refreshing = busy);
        }

        /// <summary>
        /// The adapter starts from ViewModel.Facilities, so the list has content before the next
        /// OnFacilitiesLoaded replaces it.
        /// </summary>
        protected virtual void SetupFacilitiesRecyclerView()
        {
            var layoutManager = new LinearLayoutManager(Context);
            var scrollListener = new LoadMoreRecyclerViewOnScrollListener(layoutManager);

            adapter = new FacilitySearchFacilitesAdapter();

            recyclerView.SetLayoutManager(layoutManager);
            recyclerView.AddOnScrollListener(scrollListener);
            recyclerView.SetAdapter(adapter);
            adapter.SetData(ViewModel.Facilities);
        }

        /// <summary>
        /// Pull to refresh asks the view model for a new load; the spinner is then driven through
        /// IsBusy.
        /// </summary>
        public void OnRefresh()
        {
            ViewModel.LoadResults();
        }

        public void OnDateSelected(DateTime date)
        {
            ViewModel.SetSearchDate(date);
        }

        /// <summary>
        /// Called by the bottom sheet after it applies a filter. Each chip shows its value, or its
        /// default label when the value is unset, and a reload follows for every type. A min price
        /// of 20 with max 0 reads "$20 - $100+". Players 1 reads "1 GOLFER" and 3 reads "3
        /// GOLFERS". Any holes value other than None or Nine reads "18 Holes".
        /// </summary>
        public void OnFilterUpdated(TeeTimesFilterType filterType)
        {
            switch (filterType)
            {
                case TeeTimesFilterType.Time:
                    if (Filters.MinHour > 0 || Filters.MaxHour > 0)
                        timeFilterView.Text = FilterUtil.GetTimeRangeValue(Filters.MinHour, Filters.MaxHour);
                    else
                        SetFilterDafaultText(filterType);
                    break;
                case TeeTimesFilterType.Price:
                    if (Filters.MinPrice > 0 || Filters.MaxPrice > 0)
                        priceFilterView.Text = $"${Filters.MinPrice} - ${(Filters.MaxPrice == 0 ? "100+" : Filters.MaxPrice.ToString())}";
                    else
                        SetFilterDafaultText(filterType);
                    
                    break;
                case TeeTimesFilterType.Players:
                    if (Filters.Players > 0)
                        playersFilterView.Text = $"{Filters.Players} {(Filters.Players > 1 ? "GOLFERS" : "GOLFER")}";
                    else
                        SetFilterDafaultText(filterType);
                    break;
                case TeeTimesFilterType.Holes:
                    if (Filters.NumberOfHoles != Holes.None)
                        holesFilterView.Text = $"{(Filters.NumberOfHoles == Holes.Nine ? 9 : 18)} Holes";
                    else
                        SetFilterDafaultText(filterType);
                    break;
            }
            
            ViewModel.LoadResults();  
        }

        /// <summary>
        /// Restores a chip's label when its filter is unset; the Players and Holes labels become
        /// "PLAYERS" and "HOLES" once upper-cased.
        /// </summary>
        private void SetFilterDafaultText(TeeTimesFilterType filterType)
        {
            switch (filterType)
            {
                case TeeTimesFilterType.Time:
                    timeFilterView.Text = "ANY TIME";
                    break;
                case TeeTimesFilterType.Price:
                    priceFilterView.Text = "ANY PRICE";
                    break;
                case TeeTimesFilterType.Players:
                    playersFilterView.Text = "Players".ToUpper();
                    break;
                case TeeTimesFilterType.Holes:
                    holesFilterView.Text = "Holes".ToUpper();
                    break;
            }
        }

        public void OnFiltersUpdated() { }

        public void ShowAllFilters() { }

        /// <summary>
        /// Shows the search date as abbreviated month and day in upper case, with month names from
        /// the current culture.
        /// </summary>
        public void ActiveSearchDateCorrected(DateTime datetime)
        {
            dateTextView.Text = datetime.ToString("MMM d").ToUpper();

        }

        /// <summary>
        /// Opens the tee times details for the tapped facility, passing its ID, name and distance.
        /// </summary>
        public void OnItemResultClick(FacilitySearchInfoViewModel item)
        {
            FacilityTeetimesDetailsActivity.Show(Activity, item.ID, item.Name, item.Distance, null, true);
        }

        private void HolesFilterView_Click(object sender, EventArgs e)
        {
            ShowFilter(TeeTimesFilterType.Holes);
        }

        private void TimeFilterView_Click(object sender, EventArgs e)
        {
            ShowFilter(TeeTimesFilterType.Time);
        }

        private void PriceFilterView_Click(object sender, EventArgs e)
        {
            ShowFilter(TeeTimesFilterType.Price);
        }

        private void PlayersFilterView_Click(object sender, EventArgs e)
        {
            ShowFilter(TeeTimesFilterType.Players);
        }
    }
}
