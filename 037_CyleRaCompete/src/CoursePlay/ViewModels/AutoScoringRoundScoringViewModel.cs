using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.Compete.CoursePlay.ViewManagers;
using CyleRa.Compete.Device.Data.Interfaces;
using CyleRa.Compete.Device.Services.Managers;
using CyleRa.Compete.Library;
using CyleRa.Compete.Services.AutoScoring.Agents;
using CyleRa.Compete.Services.AutoScoring.Models;
using CyleRa.Compete.Services.AutoScoring.Util;
using CyleRa.Compete.Services.CoursePlay;
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Compete.Services.CoursePlay.Models;
using CyleRa.Compete.Services.CoursePlay.Util;

namespace CyleRa.Compete.CoursePlay.ViewModels
{
    /// <summary>
    /// AutoScoringRoundScoring view model. Extends the competition round scoring view model
    /// with scoring driven by an auto scoring device
    /// </summary>
    public class AutoScoringRoundScoringViewModel : CompetitionRoundScoringViewModel
    {
        /// <summary>
        /// Hides the base member. Code in this class uses the injected instance.
        /// </summary>
        protected new IDeviceDataService DeviceDataService { get; }

        protected AutoScoringAgent AutoScoringAgent { get; }

        private bool autoScoringActive;

        protected bool AutoScoringEnabled => RoundSettings?.AutoScoringEnabled ?? false;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="viewManager">View manager that powers this view model</param>
        /// <param name="roundGameManager">RoundGameManager that is powering the view</param>
        /// <param name="roundScoringService">The RoundScoringService, after being set, lets other components know how to do scoring operations</param>
        /// <param name="roundSettingsService">RoundSettingsService</param>
        /// <param name="hardwareCoordinator">DeviceHardwareCoordinator</param>
        /// <param name="deviceDataService">IDeviceDataService</param>
        /// <param name="autoScoringAgent">AutoScoringAgent</param>
        /// <exception cref="ArgumentNullException">Thrown when deviceDataService or autoScoringAgent is null</exception>
        public AutoScoringRoundScoringViewModel(
            ICompetitionRoundScoringViewManager viewManager,
            IRoundGameManager roundGameManager,
            ICompeteRoundScoringService roundScoringService,
            IRoundSettingsService roundSettingsService,
            DeviceHardwareCoordinator hardwareCoordinator,
            IDeviceDataService deviceDataService,
            AutoScoringAgent autoScoringAgent)
            : base(viewManager, roundGameManager, roundScoringService, roundSettingsService, hardwareCoordinator)
        {
            // Both dependencies are checked before either one is assigned.
            if (deviceDataService == null)
            {
                throw new ArgumentNullException(nameof(deviceDataService));
            }

            if (autoScoringAgent == null)
            {
                throw new ArgumentNullException(nameof(autoScoringAgent));
            }

            this.DeviceDataService = deviceDataService;
            this.AutoScoringAgent = autoScoringAgent;
        }

        /// <inheritdoc />
        public override void ViewActivated()
        {
            base.ViewActivated();

            // Auto scoring starts only after the base activation has run.
            TryActivateAutoScoring();
        }

        /// <inheritdoc />
        public override void ViewDeactivated()
        {
            base.ViewDeactivated();

            TryDeactivateAutoScoring();
        }

        /// <inheritdoc />
        protected override void OnRoundGameLoaded(object sender, EventArgs e)
        {
            base.OnRoundGameLoaded(sender, e);

            //prepare our course context
            var courseContext = BuildCourseContext();
            AutoScoringAgent.SetCourseContext(courseContext);
        }

        /// <inheritdoc />
        protected override void OnRoundSettingsChanged(object sender, EventArgs e)
        {
            base.OnRoundSettingsChanged(sender, e);

            //update based on round settings change
            UpdateAutoScoring();
        }

        /// <summary>
        /// Builds a course context from current round data which is then used to configure the auto
        /// scoring agent
        /// </summary>
        /// <returns>Course context for auto scoring that is based on the current round data</returns>
        protected CourseContext BuildCourseContext()
        {
            var courseContext = new CourseContext
            {
                HoleFeatures = new Dictionary<int, HoleContext>()
            };

            //foreach hole, get the tee and pin locations
            for (int holeNumber = 1; holeNumber <= HoleCount; holeNumber++)
            {
                var holeFeature = RoundGameManager.GetHoleFeature(holeNumber);
                if (holeFeature == null)
                {
                    continue;
                }

                // A missing tee or green gives an invalid coordinate instead of skipping the hole.
                // The midpoint and polygon are still built from it.
                var teePosition = holeFeature.TeeBox?.GetCoordinate() ?? Coordinate.Invalid();
                var pinPosition = holeFeature.GreenCenter?.GetCoordinate() ?? Coordinate.Invalid();

                var centerPosition = Coordinate.GetMidPoint(teePosition, pinPosition);

                var polygon = HoleGeometry.GetPolygonFromFeatures(
                    teePosition,
                    centerPosition,
                    pinPosition);

                var holeContext = new HoleContext
                {
                    HoleNumber = holeNumber,
                    TeesCenter = teePosition,
                    GreensCenter = pinPosition,
                    HolePolygon = polygon
                };

                courseContext.HoleFeatures.Add(holeNumber, holeContext);
            }

            return courseContext;
        }

        /// <summary>
        /// Updates auto scoring data based on round settings and otherwise
        /// </summary>
        protected void UpdateAutoScoring()
        {
            // Activation and deactivation after a settings change both run on the UI thread.
            RunOnUiThread(() =>
            {
                if (AutoScoringEnabled)
                {
                    TryActivateAutoScoring();
                }
                else
                {
                    TryDeactivateAutoScoring();
                }
            });
        }

        /// <summary>
        /// Activates Auto Scoring
        /// </summary>
        protected void TryActivateAutoScoring()
        {
            if (AutoScoringEnabled)
            {
                // Removing the handler before adding it keeps exactly one subscription when
                // activation happens more than once, for example on view activation and again on a
                // settings change.
                AutoScoringAgent.ActivityUpdated -= ScoringActivityUpdated;
                AutoScoringAgent.ActivityUpdated += ScoringActivityUpdated;
                AutoScoringAgent.StartTrackingScores();

                DeviceDataService.StartUpdatingData();
                autoScoringActive = true;
            }
        }

        /// <summary>
        /// Deactivates Auto Scoring
        /// </summary>
        protected void TryDeactivateAutoScoring()
        {
            if (autoScoringActive)
            {
                // Unsubscribing first means no further activity reaches this view model while
                // tracking stops.
                AutoScoringAgent.ActivityUpdated -= ScoringActivityUpdated;
                AutoScoringAgent.StopTrackingScores();

                DeviceDataService.StopUpdatingData();
                autoScoringActive = false;
            }
        }

        /// <summary>
        /// Processes a ScoringActivity from the Auto Scorning device
        /// </summary>
        /// <param name="scoringActivity">Scoring activity emitted by the Auto Scorring device</param>
        protected void ProcessScoringActivity(ScoringActivity scoringActivity)
        {
            var scoringActivityType = scoringActivity.Type;
            // Activity types other than hole arrival are ignored.
            switch (scoringActivityType)
            {
                //We currently only process hole arrivals
                case ScoringActivityType.HoleArrival:
                    UpdateScoreIfNeeded(scoringActivity.HoleNumber);
                    break;
            }
        }

        /// <summary>
        /// Updates the score for a hole when its score change context holds a score
        /// </summary>
        /// <param name="holeNumber">hole number</param>
        protected void UpdateScoreIfNeeded(int holeNumber)
        {
            var scoreChangeContext = RoundGameManager.CreateScoreChangeContext(holeNumber);

            //Only attempt an update if the score change context has a score
            if (scoreChangeContext.HasScore())
            {
                // The update is not awaited, so the activity handler returns before the scores are
                // saved.
                Task.Run(async () =>
                {
                    try
                    {
                        await RoundGameManager.UpdateScoresAsync(scoreChangeContext);
                    }
                    catch (Exception)
                    {
                        //do nothing...don't crash the app if we have an issue updating the scores
                    }
                });
            }
        }

        /// <summary>
        /// Called when we receive a new ScoringActivity from the Auto Scorring device
        /// </summary>
        /// <param name="sender">The object sending this action (in this case `AutoScoringAgent`)</param>
        /// <param name="activity">The scoring activity emitted by the agent</param>
        protected void ScoringActivityUpdated(object sender, ScoringActivity activity)
        {
            ProcessScoringActivity(activity);
        }
    }
}
