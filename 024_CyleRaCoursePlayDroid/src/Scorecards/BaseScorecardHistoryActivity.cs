/*
 * Shows a paged, pull-to-refresh list of past scorecards, and switches to a static information
 * panel when there is nothing to list or sign-in is needed. The fragment works against a scorecard
 * manager owned by its host activity. Between OnStart and OnStop it is that manager's presenter
 * and raises events asking for history, further pages, a round's detail or a deletion. The manager
 * answers through the presenter methods, and those results are marshalled onto the UI thread
 * before any view is touched. The activity part only places one initial fragment in the default
 * container.
 */
using System;
using AndroidX.Fragment.App;
using AndroidX.SwipeRefreshLayout.Widget;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using CyleRa.CoursePlay.Service;
using CyleRa.CoursePlay.Service.BackendRoundScorecard;
using Fragment = AndroidX.Fragment.App.Fragment;
using CyleRa.Mobile.AppStyle.Droid;

namespace CyleRa.CoursePlay.Droid.Scorecards
{
    public abstract class BaseScorecardHistoryActivity : BaseCoursePlayModuleActivity
    {
        /// <summary>
        /// Static and writable, and starts as the module's default container id;
        /// CheckSetInitialFragment reads it each time it runs.
        /// </summary>
        public static int FragmentContainerId = DefaultFragmentContainerId;

        /// <summary>
        /// The fragment reaches this through a cast of its host activity, so the fragment must be
        /// hosted by a subclass of this class.
        /// </summary>
        public abstract BackendRoundScorecardManager ScorecardManager { get; }

        /// <summary>
        /// makeFragment is only invoked when the container is empty, so after recreation the
        /// restored fragment is kept and no new one is built.
        /// </summary>
        protected void CheckSetInitialFragment(Func<Fragment> makeFragment)
        {
            var fragmentContainerId = FragmentContainerId;
            var viewPager = SupportFragmentManager.FindFragmentById(fragmentContainerId);
            if (viewPager == null)
            {
                SupportFragmentManager.BeginTransaction().Replace(fragmentContainerId, makeFragment()).Commit();
            }
        }
    }

    public class BaseScorecardHistoryFragment : BaseCoursePlayModuleFragment, IScorecardHistoryPresenter, SwipeRefreshLayout.IOnRefreshListener, IOnConfirmDeleteScorecardListener
    {
        protected SwipeRefreshLayout swipeRefresh;
        protected RecyclerView recyclerView;
        protected LinearLayoutManager recyclerViewLayoutManager;
        protected ScorecardHistoryViewAdapter viewAdapter;
        /// <summary>
        /// Raises OnScrollToBottomEvent for the list. The handler is attached only from OnStart to
        /// OnStop.
        /// </summary>
        private ListBottomDetector listBottomDetector;

        protected virtual BackendRoundScorecardManager ScorecardManager
        {
            get
            {
                // The "as" cast gives null for any other host, so this fragment only works inside
                // a BaseScorecardHistoryActivity.
                return (Activity as BaseScorecardHistoryActivity).ScorecardManager;
            }
        }

        protected Android.Widget.ViewSwitcher viewSwitcher;
        protected StaticInformationView staticInformationView;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_scorecard_history_course_play, container, false);

            // Child 0 of the switcher is the list (SwitchToContentView), and child 1 is the static
            // panel (ShowStaticView).
            viewSwitcher = view.FindViewById<Android.Widget.ViewSwitcher>(Resource.Id.view_switcher);
            var staticInformationContainer = view.FindViewById(Resource.Id.static_information_view_container);
            staticInformationView = new StaticInformationView(staticInformationContainer);
            staticInformationView.OnActionEvent += OnStaticViewAction;

            swipeRefresh = view.FindViewById<SwipeRefreshLayout>(Resource.Id.swipe_refresh);
            SwipeRefreshUtil.SetSwipeRefreshColors(swipeRefresh);
            swipeRefresh.SetOnRefreshListener(this);

            recyclerView = view.FindViewById<RecyclerView>(Resource.Id.list);
            listBottomDetector = new ListBottomDetector(recyclerView);
            RecyclerViewUtil.SetupBasicListStyle(recyclerView);
            // The adapter outlives the view, so when the view is rebuilt for the same fragment
            // instance the scorecards already loaded are reattached.
            if (viewAdapter == null)
            {
                viewAdapter = GetViewAdapter();
            }
            recyclerView.SetAdapter(viewAdapter);

            return view;
        }

        public override void OnStart()
        {
            base.OnStart();
            // The presenter is registered before the first load is requested, so callbacks from
            // that load reach this fragment. OnStop undoes both steps in reverse order.
            ScorecardManager.SetScorecardPresenter(this);
            listBottomDetector.OnScrollToBottomEvent += OnLoadMore;
            // false here asks for the initial load, while scroll-to-bottom and refresh pass true.
            // The loading indicator is then set from the manager's current state.
            TriggerLoadScorecardHistory(false);
            OnUiThreadUpdateLoadingUi();
        }

        public override void OnResume()
        {
            base.OnResume();
            BaseCoursePlayModuleActivity.SetScreenTitle(this, ScorecardHistoryResource.ScorecardHistoryScreenTitle);
        }

        public override void OnStop()
        {
            // Detaching here stops page requests while the fragment is stopped, and avoids a
            // double subscription when OnStart runs again.
            listBottomDetector.OnScrollToBottomEvent -= OnLoadMore;
            ScorecardManager.UnsetScorecardPresenter(this);
            base.OnStop();
        }

        protected virtual ScorecardHistoryViewAdapter GetViewAdapter()
        {
            return new ScorecardHistoryViewAdapter(this);
        }

        protected virtual void SwitchToContentView()
        {
            viewSwitcher.DisplayedChild = 0;
        }

        protected void TriggerLoadScorecardHistory(bool queryMore)
        {
            // Raised with a null sender. Subscribers get only the flag.
            QueryScorecardHistoryEvent?.Invoke(null, new Cylera.Mobile.Services.Common.EventArguments.BoolEventArgs(queryMore));
        }

        protected void OnLoadMore(object sender, EventArgs args)
        {
            TriggerLoadScorecardHistory(true);
        }

        public event EventHandler<Cylera.Mobile.Services.Common.EventArguments.BoolEventArgs> QueryScorecardHistoryEvent;
        public event EventHandler<Cylera.Mobile.Services.Common.EventArguments.IntEventArgs> QueryScorecardDetailEvent;
        internal virtual void OnSelectRound(RoundData round)
        {
            // Only the round's id is sent; the result arrives later through OnScorecardDetail.
            QueryScorecardDetailEvent?.Invoke(null, new Cylera.Mobile.Services.Common.EventArguments.IntEventArgs(round.Id));
        }

        internal virtual void OnDeleteRoundPosition(int roundPosition)
        {
            var tag = "confirmDelete";
            // The tag lookup stops a second confirmation dialog from opening if delete is tapped
            // again while one is showing.
            if (FragmentManager.FindFragmentByTag(tag) == null)
            {
                // Only the list position is passed. DeleteScorecardPosition turns a position back
                // into an id against the adapter's current data.
                var fragment = ConfirmDeleteScorecardDialogFragment.NewInstance(roundPosition);
                fragment.SetTargetFragment(this, 0);
                fragment.Show(FragmentManager, tag);
            }
        }

        #region IScorecardHistoryPresenter implementation
        /// <summary>
        /// Also pull to refresh - Clear all caches and request new information
        /// </summary>
        public virtual void OnRefresh()
        {
            // The cache is cleared before the request so the reload cannot be served from pages
            // cached earlier.
            ScorecardManager.ClearHistoryCache();
            TriggerLoadScorecardHistory(true);
        }

        public void UpdateLoadingUi()
        {
            // Can be called from any thread, because the indicator update is moved onto the UI
            // thread.
            RunActionOnUiThread(OnUiThreadUpdateLoadingUi);
        }

        public virtual void RequireAuthentication(string title, string message, string action)
        {
            // Both this and ShowNoScorecards show the static panel; OnStaticViewAction later tells
            // them apart by the action text.
            ShowStaticViewOnUiThread(title, message, action);
        }

        public virtual void ShowNoScorecards(string title, string message, string action)
        {
            ShowStaticViewOnUiThread(title, message, action);
        }

        public virtual void OnScorecardHistory(PagedList<RoundData> history)
        {
            // The data is assigned on the UI thread, with the redraw.
            RunActionOnUiThread(() =>
            {
                viewAdapter.Scorecards = history;
                // Returns to the list in case the static panel was showing, for example after
                // signing in.
                SwitchToContentView();
                RefreshViewAdapterSafely(recyclerView);
            });
        }

        /// <summary>
        /// Empty hook for subclasses.
        /// </summary>
        public virtual void OnScorecardDeleted()
        {
        }

        public virtual void OnException(Exception exception)
        {
            RunActionOnUiThread(() =>
            {
                // The dialog must be shown on the UI thread, so the exception is handed over in a
                // closure.
                ShowErrorDialog(exception);
            });
        }

        public void OnScorecardDetail(RoundData round)
        {
            RunActionOnUiThread(() =>
            {
                // Delegates to OnUiThreadOnScorecardResult, which does nothing here until a
                // subclass overrides it.
                OnUiThreadOnScorecardResult(round);
            });
        }
        #endregion

        protected virtual void OnUiThreadUpdateLoadingUi()
        {
            // Post defers the work to the view's queue, so IsLoading is read when the posted
            // action runs, not when this method is called.
            swipeRefresh.Post(() => swipeRefresh.Refreshing = ScorecardManager.IsLoading());
        }

        protected virtual void OnUiThreadOnScorecardResult(RoundData round)
        {
        }

        public event EventHandler<Cylera.Mobile.Services.Common.EventArguments.IntEventArgs> DeleteScorecardIdEvent;
        /// <summary>
        /// Deletes the scorecard at position.
        /// </summary>
        /// <param name="scorecardPosition">Scorecard position.</param>
        public void DeleteScorecardPosition(int scorecardPosition)
        {
            // The id is read before the removal because the position no longer points to this row
            // afterwards. The position must be valid in the current page data.
            var scorecards = viewAdapter.Scorecards.Data;
            var existing = scorecards[scorecardPosition];
            scorecards.RemoveAt(scorecardPosition);
            // The row is removed from the list and the adapter is notified before the deletion
            // event is raised, so the row disappears at once whatever the listener then does.
            viewAdapter.NotifyItemRemoved(scorecardPosition);
            // Unlike the query events, this one passes the fragment as the sender.
            DeleteScorecardIdEvent?.Invoke(this, new Cylera.Mobile.Services.Common.EventArguments.IntEventArgs(existing.Id));
        }

        protected void ShowStaticViewOnUiThread(string title, string message, string action)
        {
            RunActionOnUiThread(() =>
            {
                ShowStaticView(title, message, action);
            });
        }

        /// <summary>
        /// ShowStaticViewOnUiThread always leaves imageResId at 0; only direct callers set an
        /// image.
        /// </summary>
        protected virtual void ShowStaticView(string title, string message, string action, int imageResId = 0)
        {
            viewSwitcher.DisplayedChild = 1;
            staticInformationView.ImageResId = imageResId;
            staticInformationView.Title = title;
            staticInformationView.Message = message;
            staticInformationView.Action = action;
        }

        protected virtual void OnStaticViewAction(object sender, EventArgs args)
        {
            // Dispatch compares the shown action text with resource strings. Any other text,
            // including a null action, does nothing.
            var action = staticInformationView.Action;
            if (action == ScorecardHistoryResource.NoRoundsScoredAction)
            {
                OnNoScorecardsAction();
            }
            else if (action == ScorecardHistoryResource.LoginToViewScorecardsAction)
            {
                OnLoginAction();
            }
        }

        /// <summary>
        /// Empty hook; the no-rounds action does nothing unless a subclass overrides this.
        /// </summary>
        protected virtual void OnNoScorecardsAction()
        {

        }

        protected virtual void OnLoginAction()
        {
            // The default login action only shows an acknowledge dialog with the round-detail
            // login message.
            ShowAcknowledgeDialog(RoundSetupResource.RoundDetailLoginRequiredAction);
        }
    }
}
