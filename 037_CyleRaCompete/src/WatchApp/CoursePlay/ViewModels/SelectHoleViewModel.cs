/*
 * The last setup step: the user picks hole 1 or 10 to start on. StartRound then builds a
 * WatchRoundSetup from the course and tee stored earlier in the course-play container and asks the
 * round service to start the round. Both "GolfCourseKey" and "TeeDetailKey" must be present;
 * otherwise a StartFlowOutOfOrder error goes to HandleError. The view moves to the active round
 * after a successful start, and also whenever the round service reports a round game while the
 * view is active.
 */
using CyleRa.Compete.CoursePlay.Services;
using CyleRa.Compete.CoursePlay.Util;
using CyleRa.Compete.Services.ScoringEngine.Models;
using CyleRa.Compete.WatchApp.CoursePlay.ViewManagers;
using CyleRa.Compete.WatchApp.Core.Interfaces;
using CyleRa.Compete.WatchApp.Core.Models;
using CyleRa.Compete.WatchApp.Core.ViewModels;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse;
using System;
using System.Threading.Tasks;

namespace CyleRa.Compete.WatchApp.CoursePlay.ViewModels
{
    public class SelectHoleViewModel : BaseWatchViewModel
    {
        /// <summary>
        /// Blocks a second StartRound while one is running. It is cleared after the task ends, even
        /// when the start failed.
        /// </summary>
        private bool _isStartingRound = false;
        protected ISelectHoleViewManager ViewManager => BaseViewManager as ISelectHoleViewManager;
        protected IWatchRoundService RoundService { get; }
        protected ICoursePlayDataContainer CoursePlayData { get; }

        /// <summary>
        /// Stays 0 until SelectHole1 or SelectHole10 is called; StartRound passes whatever value it
        /// holds.
        /// </summary>
        protected int StartingHole { get; set; }
        protected bool CanStartRound
        {
            get
            {
                // True only once the course step and the tee step have both stored their
                // selections.
                return this.CoursePlayData.ContainsKey("GolfCourseKey")
                    && this.CoursePlayData.ContainsKey("TeeDetailKey");
            }
        }

        public SelectHoleViewModel(ISelectHoleViewManager viewManager,
            IWatchRoundService roundService,
            ICoursePlayDataContainer coursePlayData)
            : base(viewManager)
        {
            this.RoundService = roundService ?? throw new ArgumentNullException(nameof(roundService));
            this.CoursePlayData = coursePlayData ?? throw new ArgumentNullException(nameof(coursePlayData));
        }

        public override void ViewActivated()
        {
            base.ViewActivated();

            this.RoundService.RoundGameUpdated += this.OnRoundGameUpdated;
            this.ReloadView();
        }

        public override void ViewDeactivated()
        {
            base.ViewDeactivated();

            this.RoundService.RoundGameUpdated -= this.OnRoundGameUpdated;
        }

        public override void HandleError(Exception error)
        {
            // ErrorUtil gets the first chance; only errors it reports as unhandled reach the base
            // handler.
            var handled = ErrorUtil.TryHandleError(error);
            if (!handled)
                base.HandleError(error);
        }

        public void SelectHole1()
        {
            this.StartingHole = 1;
        }

        public void SelectHole10()
        {
            this.StartingHole = 10;
        }

        public void StartRound()
        {
            // Checked before the in-progress flag, so an out-of-order call always reports the
            // error.
            if (!this.CanStartRound)
            {
                var ex = new RoundScoringException(RoundScoringError.StartFlowOutOfOrder);
                HandleError(ex);
                return;
            }

            if (this._isStartingRound)
                return;
            this._isStartingRound = true;

            Task.Run(async () =>
            {
                this.IsBusy(true);
                try
                {
                    // The TryGet results are not checked here, because CanStartRound above
                    // confirmed that both keys exist.
                    this.CoursePlayData.TryGet<GolfCourse>("GolfCourseKey", out var golfCourse);
                    this.CoursePlayData.TryGet<TeeMarker>("TeeDetailKey", out var teeDetail);

                    var roundSetup = new WatchRoundSetup
                    {
                        GolfCourse = golfCourse,
                        Marker = teeDetail,
                        StartingHole = this.StartingHole
                    };

                    // Navigation below only happens if this call completes without throwing.
                    await this.RoundService.StartRoundGame(roundSetup);

                    RunOnUiThread(() =>
                    {
                        this.ViewManager.OnContinueToActiveRound();
                    });
                }
                catch (Exception ex)
                {
                    this.HandleError(ex);
                }

                this.IsBusy(false);
                this._isStartingRound = false;
            });
        }

        /// <summary>
        /// Empty: this step has nothing to load on activation.
        /// </summary>
        protected void ReloadView()
        { }

        /// <summary>
        /// Same handling as the other setup views: any non-null round game moves the view on to the
        /// active round.
        /// </summary>
        protected void OnRoundGameUpdated(object sender, WatchRoundGame roundGame)
        {
            if (roundGame == null)
                return;

            RunOnUiThread(() =>
            {
                this.ViewManager.OnContinueToActiveRound();
            });
        }
    }
}
