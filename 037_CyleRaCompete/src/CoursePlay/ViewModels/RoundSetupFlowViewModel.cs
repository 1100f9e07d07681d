/*
 * Abstract base for round-setup screens that either start a round or move on to the next setup
 * screen. Subclasses supply the two permission flags and the save step. StartRound and
 * ContinueSetup each save state inside a loading task before navigating through the flow view
 * manager. Two private flags stop ViewDeactivated from saving again in the background once either
 * path has run: one is set by the scoring service's RoundStarted event and the other by
 * ContinueSetup.
 */
using System;
using System.Threading.Tasks;

using CyleRa.Compete.Base.ViewModels;
using CyleRa.Compete.CoursePlay.ViewManagers;
using CyleRa.Compete.CoursePlay.Util;
using CyleRa.Compete.Services.ScoringEngine.Interfaces;
using CyleRa.Compete.Services.Analytics.Util;

namespace CyleRa.Compete.CoursePlay.ViewModels
{
    public abstract class RoundSetupFlowViewModel : BaseViewModel
    {
        protected abstract bool CanStartRound { get; }
        protected abstract bool CanContinueSetup { get; }
        protected virtual bool SaveStateOnDeactivate { get; } = true;
        protected abstract Task SaveRoundSetupState();

        /// <summary>
        /// Null when the base view manager does not implement IRoundSetupFlowViewManager, because
        /// of the as cast.
        /// </summary>
        protected IRoundSetupFlowViewManager FlowViewManager => BaseViewManager as IRoundSetupFlowViewManager;
        private bool DidStartRound { get; set; }
        private bool DidContinueSetup { get; set; }

        protected IRoundSetupService RoundSetupService { get; }
        protected IRoundScoringService RoundScoringService { get; }

        public RoundSetupFlowViewModel(
            IRoundSetupFlowViewManager viewManager,
            IRoundSetupService roundSetupService,
            IRoundScoringService roundScoringService
        ) : base(viewManager)
        {
            RoundSetupService = roundSetupService ?? throw new ArgumentNullException(nameof(roundSetupService));
            RoundScoringService = roundScoringService ?? throw new ArgumentNullException(nameof(roundScoringService));

            // Removing the handler before adding it keeps a single copy attached, even if this
            // handler was already registered on the same service instance.
            RoundScoringService.RoundStarted -= OnRoundStarted;
            RoundScoringService.RoundStarted += OnRoundStarted;
        }

        public override void Dispose()
        {
            base.Dispose();
            // Detaching the handler means the scoring service's event no longer holds a reference
            // to this disposed view model.
            RoundScoringService.RoundStarted -= OnRoundStarted;
        }

        public override void HandleError(Exception error)
        {
            if (ErrorUtil.TryHandleError(error))
            {
                return;
            }
            base.HandleError(error);
        }

        public override void ViewActivated()
        {
            base.ViewActivated();
            // Cleared on each activation, so coming back to this screen lets a later deactivation
            // save again.
            DidContinueSetup = false;
        }

        public override void ViewDeactivated()
        {
            base.ViewDeactivated();

            if (SaveStateOnDeactivate && !DidStartRound && !DidContinueSetup)
            {
                // The save is queued on the thread pool and not awaited, so deactivation does not
                // wait for it to finish.
                Task.Run(SaveRoundSetupState);
            }
        }

        public virtual void StartRound()
        {
            if (!CanStartRound)
            {
                return;
            }

            ExecuteLoadingTask(async () =>
            {
                await SaveRoundSetupState();
                await RoundScoringService.StartPlayerRound(RoundSetupService);
                // Navigation is sent to the UI thread because this line runs after awaits inside
                // the loading task.
                RunOnUiThread(FlowViewManager.ContinueToActiveRoundView);
            }, true);

            AnalyticsFactory.ReportCasualStartRound();
        }

        public void ContinueSetup()
        {
            if (!CanContinueSetup)
            {
                return;
            }

            ExecuteLoadingTask(async () =>
            {
                await SaveRoundSetupState();
                // Set only after the save returns without throwing, so the deactivation caused by
                // the navigation below does not save a second time.
                DidContinueSetup = true;
                RunOnUiThread(FlowViewManager.ContinueToNextSetupView);
            }, true);
        }

        private void OnRoundStarted(object sender, EventArgs e)
        {
            // Never reset in this class, so once a round has started, this instance no longer
            // saves on deactivation.
            DidStartRound = true;
        }
    }
}
