/*
 * Lists facility search results for a deep-link query, with a distance chip that opens a filter
 * sheet. The query info comes through the constructor, and the view model is created once in
 * OnCreate. OnCreateView wires the views and then calls ViewModel.Initialize, after which the view
 * model calls back with results, "no results", a location error, busy state or an error. Error
 * states replace the list adapter with one built from a single layout. Changing a filter updates
 * the chip label and runs the search again, reading filter values from a provider found through
 * ServiceLocator.
 */
using Android.OS;
using Android.Views;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using AndroidX.AppCompat.App;
using Android.Widget;
using Cylera.Mobile.TeetimesResult.Models;
using Cylera.Mobile.TeetimesResult.ViewModels;
using Cylera.Mobile.TeetimesResult.ViewModels.ViewModels.FacilitySearch;
using System;
using System.Collections.Generic;
using System.Linq;
using Cylera.Mobile.TeetimesResult.Providers;
using Cylera.Mobile.Services.IoC;
using Cylera.Mobile.TeetimeResult.Droid.Helpers;
using FilterBottomSheet = Cylera.Mobile.TeetimeResult.Droid.Views.Filters.FilterBottomSheet;

namespace Cylera.Mobile.TeetimeResult.Droid.Views.FacilitySearchResults
{
    public abstract class BaseFacilitySearchResultsView : Fragment, IFacilitySearchResultsViewManager, IViewFilterProvider
    {
        protected RecyclerView RecyclerView { get; set; }
        protected ImageView CloseImageView { get; set; }
        protected TextView TitleTextView { get; set; }
        protected TextView chipDistance;
        protected SearchResultAdapter Adapter { get; set; }
        protected LinearLayout titleBar;
        public bool IsSamsung { get; set; }
        public bool IsTeetimeFilter => false;

        protected FacilitySearchDeepLinkQueryInfo facilitySearchDeepLinkQueryInfo;

        protected FacilitySearchResultsViewModel ViewModel;

        /// <summary>
        /// Resolved from ServiceLocator on every access rather than cached.
        /// </summary>
        protected ITeetimesFiltersProvider Filters
        {
            get
            {
                var provider = ServiceLocator.Get<ITeetimesFiltersProvider>();
                return provider;
            }
        }

        public BaseFacilitySearchResultsView(FacilitySearchDeepLinkQueryInfo facilitySearchDeepLinkQueryInfo)
        {
            this.facilitySearchDeepLinkQueryInfo = facilitySearchDeepLinkQueryInfo;
        }

        public abstract void OnItemResultClick(ItemResult obj);

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Created only when missing, so a repeated OnCreate keeps the existing view model and
            // its state.
            if (ViewModel == null) ViewModel = CreateViewModel();
        }

		protected virtual FacilitySearchResultsViewModel CreateViewModel() => new FacilitySearchResultsViewModel(this, facilitySearchDeepLinkQueryInfo);

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_facility_search, container, false);

            RecyclerView = view.FindViewById<RecyclerView>(Resource.Id.recyclerview);
            CloseImageView = view.FindViewById<ImageView>(Resource.Id.facility_search_close_imageview);
            TitleTextView = view.FindViewById<TextView>(Resource.Id.facility_search_title_textview);
            chipDistance = view.FindViewById<TextView>(Resource.Id.chip_distance);

            titleBar = view.FindViewById<LinearLayout>(Resource.Id.title_bar);
            // The deep-link query can hide the title bar entirely.
            titleBar.Visibility = facilitySearchDeepLinkQueryInfo.HideToolBar ? ViewStates.Gone : ViewStates.Visible;

            CloseImageView.Click += OnCloseImageViewClicked;

            var layoutManager = new LinearLayoutManager(this.Activity.ApplicationContext);
            RecyclerView.SetLayoutManager(layoutManager);
            RecyclerView.SetItemAnimator(new DefaultItemAnimator());

            chipDistance.Click += (s, e) =>
            {
                ShowFilter(TeeTimesFilterType.DistanceFilter);
            };

            // Runs after every view is found, because the view model's callbacks write to them.
            ViewModel.Initialize();

            return view;
        }

        /// <summary>
        /// Only DistanceFilter maps to a layout; any other type leaves layout at 0 and no sheet
        /// opens.
        /// </summary>
        protected virtual void ShowFilter(TeeTimesFilterType filterType)
        {
            int layout = 0;
            int style = 0;
            switch (filterType)
            {
                case TeeTimesFilterType.DistanceFilter:
                    layout = Resource.Layout.layout_filter_distance;
                    break;
            }

            if (layout != 0)
            {
                var fragment = new FilterBottomSheet
                {
                    IsSamsung = this.IsSamsung
                };
                // Makes this fragment the sheet's target fragment so the sheet can reach it.
                fragment.SetTargetFragment(this, 0);
                fragment.Arguments = new Bundle();
                fragment.Arguments.PutInt(FilterBottomSheet.LayoutTag, layout);
                fragment.Arguments.PutInt(FilterBottomSheet.FilterChipTag, (int)filterType);
                fragment.Arguments.PutBoolean(FilterBottomSheet.HideMoreFiltersTag, true);
                if (style != 0)
                {
                    fragment.SetStyle(DialogFragment.StyleNormal, style);
                }

                // The tag includes the layout id, so sheets for different filter layouts get
                // distinct tags.
                fragment.Show(FragmentManager, $"filter{layout}");
            }
        }

        protected virtual void OnCloseImageViewClicked(object sender, EventArgs e)
        {
            this.Activity.OnBackPressed();
        }

        /// <summary>
        /// Builds the dialog on the calling thread, unlike IsBusy, so callers must already be on
        /// the UI thread.
        /// </summary>
        public void OnError(Exception ex)
        {
            AndroidX.AppCompat.App.AlertDialog.Builder builder = new AndroidX.AppCompat.App.AlertDialog.Builder(this.Activity);
            builder.SetTitle(Resource.String.error_message_title_ttr);
            builder.SetMessage(Resource.String.error_message_ttr);
            builder.SetCancelable(false);
            builder.SetPositiveButton(Resource.String.error_message_ok_ttr, (sender, e) =>
            {
            });

            builder.Show();
        }

        public void OnFacilitySearchResultsLoaded(IList<ItemSummaryResult> results)
        {
            // Cast converts each element lazily, so an element that is not an ItemResult throws
            // when ToList enumerates it.
            var items = results.Cast<ItemResult>().ToList();

            this.Adapter = GetViewAdapter(items);

            // Passing false keeps the existing views instead of recycling them all.
            this.RecyclerView.SwapAdapter(Adapter, false);
        }

        protected virtual SearchResultAdapter GetViewAdapter(List<ItemResult> items) => new SearchResultAdapter(this, items, useExpandedTeetimeView: false, isMediaOn: false);

        protected virtual SearchResultAdapter GetViewAdapter(int layoutResId) => new SearchResultAdapter(this, layoutResId);

        public void SetUi(string pageTitle, List<FilterTypes> filterBarItems)
        {
            this.TitleTextView.Text = pageTitle;

            var filterTypes = filterBarItems;
        }

        public void NoFacilityResultsFound()
        {
            this.ShowErrorPage(Resource.Layout.layout_error_no_facility_results);
        }

        public void CurrentLocationError(Exception ex)
        {
            this.ShowErrorPage(Resource.Layout.layout_error_location);
        }

        /// <summary>
        /// An error page is an adapter built from a single layout id, installed with SetAdapter in
        /// place of the results.
        /// </summary>
        protected virtual void ShowErrorPage(int layout)
        {
            this.Adapter = GetViewAdapter(layout);
            this.RecyclerView.SetAdapter(Adapter);
        }

        public void IsBusy(bool isBusy)
        {
            // Any existing blocker is removed first, so at most one is shown, and a new one is
            // added only while busy. CommitAllowingStateLoss avoids an exception when the state
            // has already been saved.
            this.Activity.InvokeActionOnUiThread(() =>
            {
                var blocker = this.FragmentManager.FindFragmentByTag(ViewBlocker.BLOCKER_FRAG_TAG);
                if (blocker != null)
                {
                    this.FragmentManager.BeginTransaction().Remove(blocker).CommitAllowingStateLoss();
                }

                if (isBusy)
                {
                    this.FragmentManager.BeginTransaction().Add(new ViewBlocker(), ViewBlocker.BLOCKER_FRAG_TAG).CommitAllowingStateLoss();
                }
            });
        }

        public void InvokeActionOnUiThread(Action action) => new Android.OS.Handler(Android.OS.Looper.MainLooper).Post(() => { action?.Invoke(); });

        public virtual void OnFilterUpdated(TeeTimesFilterType filterType)
        {
            this.OnFiltersUpdated();
        }

        /// <summary>
        /// The label is updated before the search reruns with the new filter values.
        /// </summary>
        public virtual void OnFiltersUpdated()
        {
            this.UpdateChipsLabel();
            ViewModel.GetFacilitySearchResults();
        }

        protected virtual void UpdateChipsLabel()
        {
            // For example, DistanceInMiles 25 shows "25mi".
            this.chipDistance.Text = $"{this.Filters.DistanceInMiles}mi";
        }

        public virtual void ShowAllFilters()
        {
        }
    }
}
