/*
 * Shows a paged list of past scorecards with swipe-to-refresh, loading more when the list is
 * scrolled to the bottom, and a static information panel for the empty and login-required states.
 * The fragment registers itself with the backend scorecard manager as its presenter. It asks for
 * data through its public query, detail and delete events. The presenter callbacks may arrive off
 * the UI thread and are moved onto it. Registration happens in OnStart after awaiting the
 * resume-round check and is undone in OnStop. Subclasses supply the adapter, the handling of a
 * detail result and the action for the no-scorecards state.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Views;
using AndroidX.SwipeRefreshLayout.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.CoursePlay.Droid;
using CyleRa.CoursePlay.Droid.Scorecards;
using Android.Widget;
using CyleRa.CoursePlay.Service;
using CyleRa.CoursePlay.Service.BackendRoundScorecard;
using CyleRa.CoursePlay.Droid.ViewHolders;
using CyleRa.Mobile.AppStyle.Droid;
using Cylera.Mobile.Services.Common.EventArguments;
using CyleRa.CoursePlay.Service.Views;
using CyleRa.CoursePlay;

namespace CyleRa.Droid.CoursePlayM
{
    /*
     * Base screen used by scorecard history screens
     */
    public abstract class BaseScorecardHistoryFragment : BaseCoursePlayModuleFragment,
        IScorecardHistoryPresenter,
        SwipeRefreshLayout.IOnRefreshListener,
        IOnConfirmDeleteScorecardListener
    {
        /// <summary>
        /// Raised with false for the first load in OnStart and with true for load-more and
        /// pull-to-refresh; the sender is always null.
        /// </summary>
        public event EventHandler<BoolEventArgs> QueryScorecardHistoryEvent;
        /// <summary>
        /// Carries the Id of the tapped round.
        /// </summary>
        public event EventHandler<IntEventArgs> QueryScorecardDetailEvent;
        /// <summary>
        /// Raised only after the row has already been removed from the local list; the sender is
        /// this fragment.
        /// </summary>
        public event EventHandler<IntEventArgs> DeleteScorecardIdEvent;

        protected SwipeRefreshLayout swipeRefresh;
        protected RecyclerView recyclerView;
        protected LinearLayoutManager recyclerViewLayoutManager;
        protected ScorecardHistoryViewAdapter viewAdapter;
        protected ListBottomDetector listBottomDetector;
        protected ViewSwitcher viewSwitcher;
        protected StaticInformationView staticInformationView;

        protected string courseId;   // used to route user back to current course (if they came directly from there)

        /// <summary>
        /// Every OnStart and OnStop bumps this counter, and an OnStart continues past its await
        /// only if the value it captured still matches. Example: start sets 1, a stop sets 2 before
        /// ResumeRoundAsync finishes, so 1 != 2 and that start registers nothing.
        /// </summary>
        private int startGeneration;

        public BaseScorecardHistoryFragment(string courseId)
        {
            this.courseId = courseId;
        }

        /// <summary>
        /// The host activity must derive from BaseScorecardHistoryActivity; otherwise the 'as' cast
        /// yields null and this getter throws.
        /// </summary>
        protected virtual BackendRoundScorecardManager ScorecardManager {
            get => (Activity as BaseScorecardHistoryActivity).ScorecardManager;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.scorecard_history_fragment, container, false);

            viewSwitcher = view.FindViewById<ViewSwitcher>(Resource.Id.viewSwitcher);

            var staticView = view.FindViewById(Resource.Id.info_view_includes);
            staticInformationView = new StaticInformationView(staticView);
            staticInformationView.OnActionEvent += OnStaticViewAction;

            swipeRefresh = view.FindViewById<SwipeRefreshLayout>(Resource.Id.swipeRefreshLayout);
            SwipeRefreshUtil.SetSwipeRefreshColors(swipeRefresh);
            swipeRefresh.SetOnRefreshListener(this);

            recyclerView = view.FindViewById<RecyclerView>(Resource.Id.recyclerViewMain);

            listBottomDetector = new ListBottomDetector(recyclerView);

            RecyclerViewUtil.SetupBasicListStyle(recyclerView);
            // The adapter is kept when the view is recreated, so its loaded Scorecards are
            // attached again to the new RecyclerView.
            if (viewAdapter == null)
                viewAdapter = GetViewAdapter();
            recyclerView.SetAdapter(viewAdapter);

            return view;
        }

        /// <summary>
        /// Resolved from the locator again on each access.
        /// </summary>
        private CyleRa.CoursePlay.Service.RoundScoring.IRoundScoringService roundScoringService => Business.Locator.Get<CyleRa.CoursePlay.Service.RoundScoring.IRoundScoringService>();

        public override async void OnStart()
        {
            base.OnStart();

            var generation = ++startGeneration;
            var round = await roundScoringService.ResumeRoundAsync();
            if (generation != startGeneration)
                return;
            // The resume flag is true only when ResumeRoundAsync returned a round.
            ScorecardManager.resume = round == null ? false : true;

            ScorecardManager.SetScorecardPresenter(this);

            // Subscribed here and removed in OnStop, so the handler is not added twice across
            // repeated start/stop cycles.
            listBottomDetector.OnScrollToBottomEvent += OnLoadMore;

            TriggerLoadScorecardHistory(false);
            // Sets the refresh spinner from the manager's loading state right after the first
            // query is requested.
            OnUiThreadUpdateLoadingUi();
        }

        public override void OnResume()
        {
            base.OnResume();

            BaseCoursePlayModuleActivity.SetScreenTitle(this, ScorecardHistoryResource.ScorecardHistoryScreenTitle);
        }

        public override void OnStop()
        {
            // Invalidates any OnStart that is still awaiting ResumeRoundAsync.
            startGeneration++;
            listBottomDetector.OnScrollToBottomEvent -= OnLoadMore;

            ScorecardManager.UnsetScorecardPresenter(this);

            base.OnStop();
        }

        protected virtual ScorecardHistoryViewAdapter GetViewAdapter() => new ScorecardHistoryViewAdapter(this);

        protected virtual void SwitchToContentView()
        {
            // Child 0 is the list and child 1 is the static information panel (see
            // ShowStaticView).
            viewSwitcher.DisplayedChild = 0;
        }

        protected void TriggerLoadScorecardHistory(bool queryMore)
        {
            QueryScorecardHistoryEvent?.Invoke(null, new BoolEventArgs(queryMore));
        }

        protected void OnLoadMore(object sender, EventArgs args)
        {
            TriggerLoadScorecardHistory(true);
        }

        internal virtual void OnSelectRound(RoundData round)
        {
            QueryScorecardDetailEvent?.Invoke(null, new IntEventArgs(round.Id));
        }

        internal virtual void OnDeleteRoundPosition(int roundPosition)
        {
            // The tag check keeps quick repeated taps from stacking a second confirmation dialog.
            // The target fragment lets the dialog report back to this fragment, which implements
            // IOnConfirmDeleteScorecardListener.
            var dialogTag = "confirmDelete";
            if (FragmentManager.FindFragmentByTag(dialogTag) == null)
            {
                var dialog = ConfirmDeleteScorecardDialogFragment.NewInstance(roundPosition);
                dialog.SetTargetFragment(this, 0);
                dialog.Show(FragmentManager, dialogTag);
            }
        }

        public virtual void OnRefresh()
        {
            // Clears the cached history first, then queries with true, the same flag that
            // load-more uses.
            ScorecardManager.ClearHistoryCache();
            TriggerLoadScorecardHistory(true);
        }

        /// <summary>
        /// Callable from any thread.
        /// </summary>
        public void UpdateLoadingUi() => RunActionOnUiThread(OnUiThreadUpdateLoadingUi);

        public virtual void RequireAuthentication(string title, string message, string action)
        {
            ShowStaticViewOnUiThread(title, message, action);
        }

        public virtual void ShowNoScorecards(string title, string message, string action)
        {
            ShowStaticViewOnUiThread(title, message, action);
        }

        /// <summary>
        /// May be called off the UI thread; the data swap and the view work are both marshalled
        /// to the UI thread.
        /// </summary>
        public virtual void OnScorecardHistory(PagedList<RoundData> history)
        {
            RunActionOnUiThread(() => {
                // Replaces the whole paged list rather than appending to it, then shows the list
                // child and refreshes the adapter.
                viewAdapter.Scorecards = history;

                SwitchToContentView();

                RefreshViewAdapterSafely(recyclerView);
            });
        }

        public virtual void OnScorecardDeleted()
        {

        }

        public virtual void OnException(Exception exception)
        {
            RunActionOnUiThread(() => ShowErrorDialog(exception));
        }

        public void OnScorecardDetail(RoundData round)
        {
            RunActionOnUiThread(() => OnUiThreadOnScorecardResult(round));
        }

        protected virtual void OnUiThreadUpdateLoadingUi()
        {
            // Posting to the view's queue sets the spinner on a later UI pass, using whatever
            // IsLoading reports at that moment.
            swipeRefresh.Post(() => swipeRefresh.Refreshing = ScorecardManager.IsLoading());
        }

        protected virtual void OnUiThreadOnScorecardResult(RoundData round)
        {

        }

        public void DeleteScorecardPosition(int scorecardPosition)
        {
            // Edits the adapter's list in place and notifies only the removed position. The round
            // is read before RemoveAt because the index points to another item afterwards.
            // Example: deleting position 2 of 5 leaves 4 rows, and the old rows 3 and 4 become 2
            // and 3.
            IList<RoundData> scorecards =  viewAdapter.Scorecards.Data;
            RoundData round = scorecards[scorecardPosition];

            scorecards.RemoveAt(scorecardPosition);

            viewAdapter.NotifyItemRemoved(scorecardPosition);

            DeleteScorecardIdEvent?.Invoke(this, new IntEventArgs(round.Id));
        }

        protected void ShowStaticViewOnUiThread(string title, string message, string action)
        {
            RunActionOnUiThread(() => ShowStaticView(title, message, action));
        }

        protected virtual void ShowStaticView(string title, string message, string action, int imageResId = 0)
        {
            viewSwitcher.DisplayedChild = 1;

            // The default of 0 is passed through when callers give no image.
            staticInformationView.ImageResId = imageResId;

            staticInformationView.Title = title;
            staticInformationView.Message = message;
            staticInformationView.Action = action;
        }

        protected virtual void OnStaticViewAction(object sender, EventArgs args)
        {
            // Behaviour depends on the label text that is currently shown. The resume title and
            // the no-rounds action both go to OnNoScorecardsAction with courseId, and the login
            // action goes to OnLoginAction. Any other label does nothing.
            string action = staticInformationView.Action;
            if (action == ScorecardHistoryResource.ResumeScoredTitle ||
                action == ScorecardHistoryResource.NoRoundsScoredAction)
            {
                OnNoScorecardsAction(courseId);
            }
            else if (action == ScorecardHistoryResource.LoginToViewScorecardsAction)
            {
                OnLoginAction();
            }
        }

        /// <summary>
        /// Empty here; subclasses decide where the user goes.
        /// </summary>
        protected virtual void OnNoScorecardsAction(string courseId)
        {

        }

        protected virtual void OnLoginAction()
        {
            // By default, only an acknowledgement dialog about needing to log in is shown.
            ShowAcknowledgeDialog(RoundSetupResource.RoundDetailLoginRequiredAction);
        }
    }
}
