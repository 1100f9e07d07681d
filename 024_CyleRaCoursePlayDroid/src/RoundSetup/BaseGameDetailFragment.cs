/*
 * Abstract base fragment for the game detail screen of round setup, where the golfer reviews the
 * chosen scoring type and its options before starting the round. OnCreateView builds the list and
 * its adapter. OnStart registers the fragment as the RoundSetupManager's GameDetailPresenter and
 * hooks up the adapter's row actions and the start button, and OnStop undoes each of these. Row
 * taps arrive as action strings and open dialog fragments that target this fragment. The
 * slider-listener methods read and write ScoringSettings, and closing a bottom sheet refreshes the
 * list. The public presenter calls are run on the UI thread through RunActionOnUiThread.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using Cylera.Mobile.Services.Common.EventArguments;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.CoursePlay.Droid.ViewHolders;
using CyleRa.CoursePlay.Scoring;
using CyleRa.CoursePlay.Service;
using CyleRa.CoursePlay.Service.RoundSetup;
using CyleRa.Mobile.AppStyle.Droid;
using CyleRa.Mobile.AppTheme.Droid;
using Action = System.Action;

namespace CyleRa.CoursePlay.Droid.RoundSetup
{
    public abstract class BaseGameDetailFragment : BaseRoundSetupFragment, IGameDetailPresenter, 
        OnBottomSheetDismissListener, IIntegerSliderListener
    {
        /// <summary>
        /// Request code passed to ShowActionDialog by DefineTeams; OnDialogAction matches it to
        /// open team setup instead of deferring to the base handler.
        /// </summary>
        protected static int SetupTeamDialogCode = 523;

        protected SwipeRefreshLayout swipeRefresh;
        protected RecyclerView recyclerView;
        protected TextView primaryAction;

        protected GameDetailViewAdapter viewAdapter;

        /// <summary>
        /// Read through the manager on every access, so it always reflects the manager's current
        /// settings object rather than a copy held here.
        /// </summary>
        protected ScoringSettings ScoringSettings => RoundSetupManager.ScoringSettings;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_game_detail_course_play, container, false);
            swipeRefresh = view.FindViewById<SwipeRefreshLayout>(Resource.Id.swipe_refresh);
            SwipeRefreshUtil.SetSwipeRefreshColors(swipeRefresh);
            // Pull-to-refresh is turned off; the widget serves only as a spinner whose Refreshing
            // state OnUiThreadUpdateUi drives.
            swipeRefresh.Enabled = false;
            recyclerView = view.FindViewById<RecyclerView>(Resource.Id.list);
            recyclerView.SetLayoutManager(new LinearLayoutManager(recyclerView.Context));
            // The ??= keeps an adapter the fragment already holds when its view is recreated, so
            // GetViewAdapter runs once per fragment instance.
            viewAdapter ??= GetViewAdapter();
            // Taken at view creation; the adapter uses it to enable or disable the handicap switch
            // and to decide whether toggling it is allowed.
            viewAdapter.IsHandicapScoringAllowed = RoundSetupManager.IsGolferHandicapsDefined();
            viewAdapter.RoundSetupManager = RoundSetupManager;
            recyclerView.SetAdapter(viewAdapter);
            primaryAction = view.FindViewById<TextView>(Resource.Id.start_action);
            primaryAction.Text = RoundSetupResource.StartRound;
            ButtonStyles.SetPrimaryStyle((Button)primaryAction);
            return view;
        }

        public override void OnStart()
        {
            base.OnStart();
            // The manager holds this presenter only between OnStart and OnStop, where it is
            // cleared again.
            RoundSetupManager.GameDetailPresenter = this;
            // Each subscription here is removed in OnStop; without that pairing, every restart
            // would add another handler and each tap would be handled more than once.
            viewAdapter.OnUserActionEvent += OnUserAction;
            primaryAction.Click += OnStartRound;
        }

        public override void OnResume()
        {
            base.OnResume();
            BaseCoursePlayModuleActivity.SetScreenTitle(this, RoundSetupResource.GameDetailScreenTitle);
            // Refreshes on every resume so values changed while the screen was hidden are shown.
            OnUiThreadUpdateUi();
        }

        public override void OnStop()
        {
            viewAdapter.OnUserActionEvent -= OnUserAction;
            primaryAction.Click -= OnStartRound;
            RoundSetupManager.GameDetailPresenter = null;
            base.OnStop();
        }

        protected virtual GameDetailViewAdapter GetViewAdapter() => new GameDetailViewAdapter();

        protected virtual void OnUiThreadUpdateUi()
        {
            // Post queues the change on the view's message queue; the spinner shows exactly while
            // IsStartingRound is true.
            swipeRefresh.Post(() => { swipeRefresh.Refreshing = RoundSetupManager.IsStartingRound; });
            RefreshViewAdapterSafely(recyclerView);
        }

        /// <summary>
        /// Maps the action string from the adapter to the dialog it opens; any string not listed is
        /// ignored.
        /// </summary>
        protected virtual void OnUserAction(object sender, StringEventArgs args)
        {
            string action = args.Value;
            if (action == CoursePlayModuleAction.SelectScoringType)
            {
                ShowScoringTypes();
            }
            else if (action == CoursePlayModuleAction.SelectStatTracking)
            {
                ShowStatTracking();
            }
            else if (action == CoursePlayModuleAction.ExplainDefineHandicap)
            {
                ShowDefineHandicap();
            }
            else if (action == CoursePlayModuleAction.SetHandicapPercentage)
            {
                ShowHandicapPercentage();
            }
            else if (action == CoursePlayModuleAction.SetSkinValue)
            {
                ShowSkinsValue();
            }
            else if (action == CoursePlayModuleAction.SetTeams)
            {
                ShowSetTeams();
            }
        }

        protected virtual void ShowFragment(DialogFragment fragment, string tag = "fragment")
        {
            // Making this fragment the dialog's target lets the dialog reach it through
            // TargetFragment once shown.
            fragment.SetTargetFragment(this, 0);
            fragment.Show(FragmentManager, tag);
        }

        protected virtual void ShowScoringTypes() => ShowFragment(new SelectScoringTypeFragment());

        protected virtual void ShowStatTracking() => ShowFragment(new SelectStatTrackingFragment());

        protected int CapValue(int min, IntEventArgs args) => CapValue(min, args.Value);

        /// <summary>
        /// Clamps to the range min..100, for example with min 0: 150 gives 100, -5 gives 0 and 40
        /// stays 40.
        /// </summary>
        protected int CapValue(int min, int i) => i < min ? min : i > 100 ? 100 : i;

        protected virtual void ShowDefineHandicap() => 
            ShowAcknowledgeDialog(RoundSetupResource.DefineAllPlayerHandicap);

        protected virtual void ShowHandicapPercentage() => ShowFragment(new SetHandicapPercentageFragment());

        protected virtual void ShowSkinsValue() => ShowFragment(new SetSkinValueFragment());

        protected virtual void ShowSetTeams() => ShowFragment(new SetTeamsFragment());

        protected virtual void OnStartRound(object sender, EventArgs args)
        {
            // Raised with null sender and null arguments, so subscribers learn only that the start
            // button was pressed.
            OnStartRoundEvent?.Invoke(null, null);
        }

        public event EventHandler OnStartRoundEvent;

        /// <summary>
        /// Public presenter entry points go through RunActionOnUiThread so callers need not be on
        /// the UI thread.
        /// </summary>
        public void UpdateLoadingUi() => RunActionOnUiThread(OnUiThreadUpdateUi);

        public void ContinueToStartRound() => RunActionOnUiThread(OnUiThreadContinueToStartRound);
        
        /// <summary>
        /// Shows an acknowledge dialog tagged with SetupTeamDialogCode; its button comes back
        /// through OnDialogAction, which then opens SetTeamsFragment.
        /// </summary>
        public virtual void DefineTeams()
        {
            RunActionOnUiThread(() =>
                    ShowActionDialog("", RoundSetupResource.ErrorTeamsNotDefined, CoursePlayModuleResource.AcknowledgeDialogAction, 
                    SetupTeamDialogCode));
        }

        public virtual void OnStartRoundException(Exception e)
        {
            RunActionOnUiThread(() => ShowErrorDialog(e));
        }

        /// <summary>
        /// The setup flow is ended only when the hosting activity implements
        /// IRoundSetupFlowCoordinator; otherwise nothing happens.
        /// </summary>
        protected virtual void OnUiThreadContinueToStartRound()
        {
            if (Activity is IRoundSetupFlowCoordinator coordinator)
            {
                (Activity as IRoundSetupFlowCoordinator).EndRoundSetupFlow();
            }
        }

        /// <summary>
        /// Redraws the list after a bottom sheet closes so rows show any value changed in it.
        /// </summary>
        public virtual void OnBottomSheetDismiss() => RefreshViewAdapterSafely(recyclerView);

        /// <summary>
        /// Picks the setting that matches the slider dialog's type; a fragment of any other type
        /// gets 0.
        /// </summary>
        public int GetCurrentSliderValue(IntegerSliderFragment fragment)
        {
            int res = default;
            if (fragment is SetHandicapPercentageFragment)
            {
                res = ScoringSettings.HandicapPercentage;
            }
            else if (fragment is SetSkinValueFragment)
            {
                res = ScoringSettings.SkinValue;
            }
            return res;
        }

        /// <summary>
        /// Stores the value in the setting that matches the dialog's type and then redraws the
        /// list; for other types only the redraw happens.
        /// </summary>
        public void OnSetValue(IntegerSliderFragment fragment, int i)
        {
            if (fragment is SetHandicapPercentageFragment)
            {
                ScoringSettings.HandicapPercentage = i;
            }
            else if (fragment is SetSkinValueFragment)
            {
                ScoringSettings.SkinValue = i;
            }
            RefreshViewAdapterSafely(recyclerView);
        }

        /// <summary>
        /// Only the team-setup code is handled here; every other code goes to the base handler.
        /// </summary>
        public override void OnDialogAction(int errorCode, DialogButtonType buttonType)
        {
            if (errorCode == SetupTeamDialogCode)
            {
                ShowSetTeams();
            }
            else
            {
                base.OnDialogAction(errorCode, buttonType);
            }
        }
    }
}
