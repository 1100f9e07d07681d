/*
 * Base screen for searching golf courses, with a search bar, a pull-to-refresh list and a
 * placeholder for empty results. OnCreateView replaces any previous CourseSearchViewModel, binds
 * the views, sets up the search bar, the adapter and the placeholder child fragment, and only then
 * initializes the view model. Search text goes to the view model while the fragment is resumed.
 * The view model answers through the ICourseSearchViewManager callbacks, which update the adapter
 * and toggle the placeholder. A selected course is passed outward through the CloseFragment and
 * CourseItemSelected actions.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.RecyclerView.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.CoursePlay.ViewManagers;
using CyleRa.Compete.CoursePlay.ViewModels;
using CyleRa.Compete.Device.Services.Interfaces;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Fragments;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.Services.ScoringEngine.Interfaces;
using CyleRa.Services.Graph.Abstractions.V2.Models.GPA;
using Splat;
using CyleRa.Compete.Util;
using SearchView = AndroidX.AppCompat.Widget.SearchView;
using CyleRa.Social.ViewModels.Utils;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments
{
    public abstract class BaseCourseSearchXFragment : BaseXFragment, ISwipeRefreshContainer, ICourseSearchViewManager
    {
        protected CourseSearchViewModel ViewModel { get; set; }
        protected CourseSearchXAdapter Adapter { get; set; }
        public SwipeRefreshLayout SwipeRefresh { get; protected set; }
        protected ViewGroup StaticPlaceholderContainer { get; set; }
        protected StaticPlaceholderXFragment PlaceholderFragment { get; set; }
        protected SearchView SearchBar { get; set; }
        protected RecyclerView RecyclerView { get; set; }
        protected LinearLayout KeyLayout { get; set; }
        protected ImageView KeyIcon { get; set; }
        protected TextView KeyText { get; set; }

        /// <summary>
        /// Set by the host. It receives the chosen course after CloseFragment has been invoked.
        /// </summary>
        public Action<CourseItem> CourseItemSelected { get; set; }
        /// <summary>
        /// Read once, when the adapter is created, and again whenever SetupLinkedHandicapKey runs.
        /// It must be assigned before the view is created for rows to show the key icon.
        /// </summary>
        public GPAProvider HandicapProvider { get; set; }
        public Action CloseFragment { get; set; }

        /// <summary>
        /// Copied into the view model only at creation, so it has to be set before OnCreateView.
        /// </summary>
        public bool ShowVirtualOption { get; set; }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            // Releases the view model when the fragment itself is destroyed, not just its view.
            ViewModel?.Dispose();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.course_search_pager_x_item, container, false);
            // OnCreateView can run more than once for the same fragment instance, so any earlier
            // view model is disposed before the new one replaces it.
            ViewModel?.Dispose();
            ViewModel = CreateViewModel();

            SetupView(view);
            SetupSearchBar();
            SetupRecyclerView();

            SetupStaticView();

            // Initialization comes last so that any callbacks it triggers find the adapter, the
            // placeholder fragment and the views already in place.
            ViewModel.Initialize();

            return view;
        }

        public override void OnResume()
        {
            base.OnResume();

            // Handlers are attached on resume and detached on pause, so each is attached exactly
            // once while the screen is visible and searches stop while it is paused.
            SearchBar.QueryTextChange += SearchBarTextChanged;
            SearchBar.QueryTextSubmit += SearchBarSearchPressed;
        }

        public override void OnPause()
        {
            base.OnPause();

            SearchBar.QueryTextChange -= SearchBarTextChanged;
            SearchBar.QueryTextSubmit -= SearchBarSearchPressed;
        }

        #region view model binding stuffs
        protected abstract IDeviceLocationManager LocationManager { get; }
        protected abstract IGolfCoursesService CoursesService { get; }
        protected abstract IRoundSetupService RoundSetupService { get; }

        protected CourseSearchViewModel CreateViewModel()
        {
            return new CourseSearchViewModel(this, LocationManager, CoursesService, RoundSetupService)
            {
                ShowVirtualCourseOption = ShowVirtualOption
            };
        }

        #endregion

        #region UI Setup
        protected void SetupView(View view)
        {
            SwipeRefresh = view.FindViewById<SwipeRefreshLayout>(Resource.Id.swipeRefresh);
            SearchBar = view.FindViewById<SearchView>(Resource.Id.searchBar);
            RecyclerView = view.FindViewById<RecyclerView>(Resource.Id.recyclerView);
            StaticPlaceholderContainer = view.FindViewById<ViewGroup>(Resource.Id.staticPlaceholderContainer);
            KeyLayout = view.FindViewById<LinearLayout>(Resource.Id.googlePlacesAttribution);
            // The key legend starts hidden. SetupLinkedHandicapKey shows it later once linked
            // handicaps apply.
            if (KeyLayout != null)
            {
                KeyLayout.Visibility = ViewStates.Gone;
            }
            KeyIcon = view.FindViewById<ImageView>(Resource.Id.keyIcon);
            KeyIcon?.SetImageResource(Resource.Drawable.ic_twotone_key_24);
            KeyText = view.FindViewById<TextView>(Resource.Id.keyText);
            if (KeyText != null)
            {
                KeyText.Text = TextResource.LinkHandicapKey;
            }

            // Configures the swipe-refresh container so that it only shows progress.
            this.SetShowProgressOnly();
        }

        protected void SetupSearchBar()
        {
            // Expands the search field so it appears open, then clears focus so it does not take
            // input focus right away.
            SearchBar.OnActionViewExpanded();
            SearchBar.ClearFocus();
        }

        protected void SetupRecyclerView()
        {
            RecyclerView.LayoutManager layoutManager = new LinearLayoutManager(Context);
            RecyclerView.SetLayoutManager(layoutManager);
            RecyclerView.SetItemAnimator(new DefaultItemAnimator());

            Adapter = new CourseSearchXAdapter();
            // These values are copied into the adapter at this point. Changing the fragment
            // property or the view model setting later does not reach the adapter.
            Adapter.HandicapProvider = HandicapProvider;
            Adapter.LinkedHandicapEnabled = ViewModel.LinkedHandicapEnabled;
            RecyclerView.SetAdapter(Adapter);
        }

        protected void SetupStaticView()
        {
            // Reports the missing manager and skips the placeholder setup entirely.
            if (ChildFragmentManager == null)
            {
                ReportingUtil.ReportException(new Exception("ChildFragmentManager null in BaseCourseSearchXFragment.SetupStaticView"));
                return;
            }

            PlaceholderFragment = new StaticPlaceholderXFragment();

            // Puts a new placeholder child fragment into the container, then fills it with the
            // no-courses title and the view model's empty-results message.
            ChildFragmentManager.BeginTransaction()
                .Replace(Resource.Id.staticPlaceholderContainer, PlaceholderFragment)
                .Commit();

            PlaceholderFragment.SetUI(TextResource.ErrorTitleNoCoursesFound, ViewModel.SearchResultsEmptyMessage);
        }
        public virtual void SetupLinkedHandicapKey(bool linkedHandicapEnabled)
        {
            // Marshalled to the UI thread because the view model may call this from a background
            // thread. The legend becomes visible only when the feature is enabled and a provider
            // is set.
            ThreadingUtil.RunOnUiThread(() =>
            {
                KeyLayout.Visibility = linkedHandicapEnabled && HandicapProvider != null ? ViewStates.Visible : ViewStates.Gone;
            });
        }
        protected void SetStaticViewHidden(bool hidden, bool animated = true, float duration = 0.3f)
        {
            // Refreshes the placeholder text before changing visibility, so the message shown is
            // current. The animated and duration arguments are not read.
            PlaceholderFragment.SetUI(TextResource.ErrorTitleNoCoursesFound, ViewModel.SearchResultsEmptyMessage);

            StaticPlaceholderContainer.Visibility = hidden ? ViewStates.Gone : ViewStates.Visible;
        }

        #endregion

        #region Events
        protected void SearchBarTextChanged(object sender, SearchView.QueryTextChangeEventArgs e)
        {
            // Every text change, including each keystroke, starts a search with the full current
            // query.
            ViewModel.PerformSearch(e.NewText);
        }

        protected void SearchBarSearchPressed(object sender, SearchView.QueryTextSubmitEventArgs e)
        {
            // don't dismiss the keyboard - we don't know how the user wants to search, and searching requires the keyboard anyways
        }

        protected void SearchBarCancelPressed(object sender, EventArgs e)
        {
            // Clears the query without submitting it.
            SearchBar.SetQuery(string.Empty, false);
        }

        #endregion

        #region IProgressViewManager

        public virtual void IsBusy(bool isBusy)
        {
            // Shows or hides the container's progress indicator.
            this.ShowOrHideProgress(isBusy);
        }

        #endregion

        #region ICourseSearchViewManager
        public void OnCourseSearchResultsEmpty()
        {
            // A null list makes ItemCount 0, so the refresh below empties the list before the
            // placeholder is shown.
            Adapter.SearchItems = null;

            PlaceholderFragment.SetUI(TextResource.ErrorTitleNoCoursesFound, ViewModel.SearchResultsEmptyMessage);

            RefreshViewAdapterSafely(RecyclerView);
            StaticPlaceholderContainer.Visibility = ViewStates.Visible;
        }

        public void OnCourseSearchResultsUpdated()
        {
            // For example, 3 courses hide the placeholder, while an empty list shows it with the
            // view model's empty-results message.
            Adapter.SearchItems = ViewModel.CourseList;

            RefreshViewAdapterSafely(RecyclerView);

            if (Adapter.SearchItems.Count > 0)
            {
                StaticPlaceholderContainer.Visibility = ViewStates.Gone;
            }
            else
            {
                PlaceholderFragment.SetUI(TextResource.ErrorTitleNoCoursesFound, ViewModel.SearchResultsEmptyMessage);
                StaticPlaceholderContainer.Visibility = ViewStates.Visible;
            }
        }

        public void OnCourseSearchItemSelected(CourseItem item)
        {
            // Closes first, then hands the chosen item to the host.
            CloseFragment?.Invoke();
            CourseItemSelected?.Invoke(item);
        }
        #endregion
    }
}
