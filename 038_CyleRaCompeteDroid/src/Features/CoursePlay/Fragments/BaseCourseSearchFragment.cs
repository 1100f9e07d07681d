/*
 * Shows a searchable list of courses and hands the chosen course back to whoever hosts the
 * fragment. OnCreateView inflates the layout and replaces any earlier view model. It then finds
 * the views, sets up the search bar and list, and finally initializes the view model. While the
 * fragment is resumed, search-bar typing is forwarded to the view model. The view model reports
 * back through the ICourseSearchViewManager methods, which update the adapter, the busy display,
 * or pass on a selection. Subclasses supply the three services the view model is built with.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using SearchView = AndroidX.AppCompat.Widget.SearchView;
using AndroidX.RecyclerView.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using CyleRa.Compete.Base.ViewModels;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.CoursePlay.ViewManagers;
using CyleRa.Compete.CoursePlay.ViewModels;
using CyleRa.Compete.Device.Services.Interfaces;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Features.CoursePlay.Adapters;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.Services.ScoringEngine.Interfaces;
using Single = System.Single;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments
{
    public abstract class BaseCourseSearchFragment : BaseFragment,
                                                     ISwipeRefreshContainer,
                                                     ICourseSearchViewManager
    {
        #region Properties

        /// <summary>
        /// Read each time CreateViewModel runs, so a subclass's getter decides which instance every
        /// new view model receives.
        /// </summary>
        protected abstract IDeviceLocationManager LocationManager { get; }
        protected abstract IGolfCoursesService CoursesService { get; }
        protected abstract IRoundSetupService RoundSetupService { get; }

        /// <summary>
        /// Replaced on every OnCreateView and disposed in OnDestroy, so at most one live view model
        /// belongs to the fragment.
        /// </summary>
        protected CourseSearchViewModel ViewModel { get; set; }

        protected CourseSearchAdapter Adapter { get; set; }
        public SwipeRefreshLayout SwipeRefresh { get; protected set; }
        protected SearchView SearchBar { get; set; }
        protected RecyclerView RecyclerView { get; set; }

        /// <summary>
        /// Both callbacks are null-checked before use, so a host may leave either unset.
        /// </summary>
        public Action<CourseItem> CourseItemSelected { get; set; }
        public Action CloseFragment { get; set; }

        #endregion Properties

        #region Lifecycle

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            // The view model of the current view is released when the fragment itself is
            // destroyed.
            ViewModel?.Dispose();
        }

        #endregion Lifecycle

        #region Fragment Setup

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.course_search_fragment, container, false);

            // OnCreateView can run more than once for the same fragment instance, so the previous
            // view model is disposed before it is replaced.
            ViewModel?.Dispose();
            ViewModel = CreateViewModel();
            SetupView(view);
            SetupSearchBar();
            SetupRecyclerView();
            SetupStaticView();
            // Runs last because the view-manager callbacks below dereference Adapter, RecyclerView
            // and ViewModel, which must all be assigned by then.
            ViewModel.Initialize();

            return view;
        }

        public override void OnResume()
        {
            base.OnResume();
            // Attached here and detached in OnPause, so handlers are live only while resumed and
            // repeated resume cycles never attach them twice.
            SearchBar.QueryTextChange += SearchBarTextChanged;
            SearchBar.QueryTextSubmit += SearchBarSearchPressed;
        }

        public override void OnPause()
        {
            base.OnPause();
            SearchBar.QueryTextChange -= SearchBarTextChanged;
            SearchBar.QueryTextSubmit -= SearchBarSearchPressed;
        }

        protected CourseSearchViewModel CreateViewModel()
        {
            return new CourseSearchViewModel(this, LocationManager, CoursesService, RoundSetupService);
        }

        protected void SetupView(View view)
        {
            SwipeRefresh = view.FindViewById<SwipeRefreshLayout>(Resource.Id.coursePlaySwipeRefreshLayout);
            SearchBar = view.FindViewById<SearchView>(Resource.Id.courseSearchSearchView);
            RecyclerView = view.FindViewById<RecyclerView>(Resource.Id.courseSearchRecyclerView);

            FragmentUtil.SetShowProgressOnly(this);
        }

        protected void SetupSearchBar()
        {
            // Expands the search view so its text field shows at once, then clears focus so it
            // does not open focused.
            SearchBar.OnActionViewExpanded();
            SearchBar.ClearFocus();
        }

        protected void SetupRecyclerView()
        {
            // Lays the results out as a single scrolling list.
            RecyclerView.LayoutManager layoutManager = new LinearLayoutManager(Context);
            RecyclerView.SetLayoutManager(layoutManager);

            RecyclerView.SetItemAnimator(new DefaultItemAnimator());

            Adapter = new CourseSearchAdapter();
            RecyclerView.SetAdapter(Adapter);
        }

        protected void SetupStaticView ()
        {
        }

        protected void SetStaticViewHidden(bool hidden, bool animated = true, Single duration = 0.3f)
        {
        }

        #endregion Fragment Setup

        #region Listener Methods

        protected void SearchBarTextChanged(object sender, SearchView.QueryTextChangeEventArgs e)
        {
            // Every text change, including clearing to an empty string, starts a search with the
            // full current text.
            ViewModel.PerformSearch(e.NewText);
        }

        protected void SearchBarSearchPressed(object sender, SearchView.QueryTextSubmitEventArgs e)
        {
        }

        protected void SearchBarCancelPressed(object sender, EventArgs e)
        {
            // Passing false updates the text without raising QueryTextSubmit.
            SearchBar.SetQuery("", false);
        }

        #endregion Listener Methods

        #region ICourseSearchViewManager Methods

        /// <summary>
        /// Virtual so a subclass can show busy state differently.
        /// </summary>
        public virtual void IsBusy(bool isBusy)
        {
            FragmentUtil.ShowOrHideProgress(this, isBusy);
        }

        public void OnCourseSearchResultsEmpty()
        {
            // Null leaves the adapter with no items, so earlier results disappear from the list.
            Adapter.SearchItems = null;
            RefreshViewAdapterSafely(RecyclerView);
        }

        public void OnCourseSearchResultsUpdated()
        {
            // The adapter takes the view model's current list, and the list view is then refreshed
            // to show it.
            Adapter.SearchItems = ViewModel.CourseList;
            RefreshViewAdapterSafely(RecyclerView);
        }

        public void OnCourseSearchItemSelected(CourseItem item)
        {
            // The close request is issued before the host receives the selected item.
            CloseFragment?.Invoke();
            CourseItemSelected?.Invoke(item);
        }

        #endregion ICourseSearchViewManager Methods
    }
}
