using System;
using System.Collections.Generic;
using System.Linq;
using CyleRa.Compete.DataProcessing.Detectors;
using CyleRa.Compete.Device.Data.Interfaces;
using CyleRa.Compete.Device.Data.Models;
using CyleRa.Compete.Library;
using CyleRa.Compete.Library.DataProcessing;
using CyleRa.Compete.Services.AutoScoring.Models;

namespace CyleRa.Compete.Services.AutoScoring.Agents
{
    /// <summary>
    /// Estimates a gross score per hole by grouping the positions of detected swings inside that
    /// hole's outline. Each group counts as one stroke.
    /// </summary>
    public class AutoScoringAgent : IDisposable
    {
        #region Dependencies

        protected IDeviceDataService DeviceDataService { get; }
        protected GolfSwingDetector GolfSwingDetector { get; }
        protected CourseActivityAgent CourseActivityAgent { get; }
        protected HoleActivityAgent HoleActivityAgent { get; }
        protected Queue<ScoringActivity> EventQueue { get; }
        protected IDictionary<int, ScoringContext> ScoringData { get; }
        protected ISet<SwingActivity> SwingData { get; }

        #endregion

        #region Public Properties

        /// <summary>
        /// Check whether at least one of the "activity agent" is operational.
        /// </summary>
        public bool IsTrackingScores => GolfSwingDetector.IsMonitoringActivity || HoleActivityAgent.IsMonitoringActivity || CourseActivityAgent.IsMonitoringActivity;

        #endregion

        #region Events

        public event EventHandler<ScoringActivity> ActivityUpdated;

        #endregion

        #region State Data

        /// <summary>
        /// Dirty flag. Scores are recomputed lazily on the next read rather than on every swing.
        /// </summary>
        protected bool needsScoreUpdate;

        #endregion


        /// <summary>
        /// Initializes an instance of the <see cref="AutoScoringAgent"/> class.
        /// </summary>
        /// <param name="deviceDataService">The device data-service dependency</param>
        /// <param name="golfSwingDetector">The Golf-Swing detector dependency</param>
        /// <param name="courseActivityAgent">The course activity agent dependency</param>
        /// <param name="holeActivityAgent">The hole activity agent dependency</param>
        public AutoScoringAgent
        (
            IDeviceDataService deviceDataService,
            GolfSwingDetector golfSwingDetector,
            CourseActivityAgent courseActivityAgent,
            HoleActivityAgent holeActivityAgent
        )
        {
            DeviceDataService = deviceDataService ?? throw new ArgumentNullException(nameof(deviceDataService));
            GolfSwingDetector = golfSwingDetector ?? throw new ArgumentNullException(nameof(golfSwingDetector));
            CourseActivityAgent = courseActivityAgent ?? throw new ArgumentNullException(nameof(courseActivityAgent));
            HoleActivityAgent = holeActivityAgent ?? throw new ArgumentNullException(nameof(holeActivityAgent));

            EventQueue = new Queue<ScoringActivity>();
            ScoringData = new Dictionary<int, ScoringContext>();
            SwingData = new HashSet<SwingActivity>();
        }

        public void Dispose() => StopTrackingScores();

        /// <summary>
        /// Initiates activity agent monitoring to obtain data that will be
        /// evaluated and transformed into scoring-estimates.
        /// </summary>
        public void StartTrackingScores()
        {
            // Starts only when no agent is running. If any one agent is already monitoring, this
            // does nothing.
            if (!IsTrackingScores)
            {
                // Setup all relevant events to process UX-related activities:
                CourseActivityAgent.ActivityUpdated += CourseActivityUpdated;
                // Handlers are attached before monitoring starts, so the first updates are not
                // missed.
                HoleActivityAgent.ActivityUpdated += HoleActivityUpdated;
                GolfSwingDetector.Detected += GolfSwingDetected;

                // Adopt the device update-interval for our activity agents:
                CourseActivityAgent.NotifyDataUpdateIntervalChanged();

                // Start all the activity agents:
                CourseActivityAgent.StartMonitoringActivity();
                HoleActivityAgent.StartMonitoringActivity();
                GolfSwingDetector.StartMonitoringActivity();
            }
        }

        /// <summary>
        /// Terminates all actively monitored activity agents.
        /// </summary>
        public void StopTrackingScores()
        {
            if (IsTrackingScores)
            {
                // Remove all relevant events:
                CourseActivityAgent.ActivityUpdated -= CourseActivityUpdated;
                HoleActivityAgent.ActivityUpdated -= HoleActivityUpdated;
                GolfSwingDetector.Detected -= GolfSwingDetected;

                // Stop all the activity agents:
                CourseActivityAgent.StopMonitoringActivity();
                HoleActivityAgent.StopMonitoringActivity();
                GolfSwingDetector.StopMonitoringActivity();
            }
        }

        /// <summary>
        /// Associates a new course context with the instance of the <see cref="CourseActivityAgent"/> class.
        /// The new context would participate in subsequent activity to obtain scoring estimates.
        /// </summary>
        /// <param name="courseContext">The new course context to change</param>
        /// <remarks>
        /// The "activity agents" operation would perform better if it limited
        /// to surveying only features that are relevant to the changed context.
        /// </remarks>
        public void SetCourseContext(CourseContext courseContext)
        {
            // Swings from a previous course would otherwise be scored against the new course's
            // outlines.
            ScoringData.Clear();
            SwingData.Clear();

            // With a null context no holes are registered, so every score query returns null.
            courseContext?.EnumerateHoleFeatures((key, value) =>
            {
                // The indexer overwrites duplicate keys, so the last feature for a key wins.
                ScoringData[key] = new ScoringContext()
                {
                    HoleNumber = value.HoleNumber,
                    HolePolygon = value.HolePolygon,
                    DidFinishHole = false,
                    EstimatedGrossScore = null
                };
            });

            // Whenever the course-context changed, notify activity agents requiring this change:
            CourseActivityAgent.NotifyCourseContextChanged(courseContext);
            HoleActivityAgent.NotifyCourseContextChanged(courseContext);
        }

        /// <summary>
        /// Computes and obtains the estimated gross score for within a certain
        /// hole represented in its numerical value.
        /// </summary>
        /// <param name="holeNumber">The hole-number of the hole to evaluate</param>
        /// <returns>The estimated gross-score for the number of swings made at the hole represented by holeNumber.</returns>
        public int? GetEstimatedGrossScore(int holeNumber)
        {
            // Pending swings or hole changes are applied first, so the value returned reflects
            // every swing received so far.
            UpdateScoresIfNeeded();

            if (ScoringData.TryGetValue(holeNumber, out var scoringContext))
            {
                // Holes that are neither being finished nor finished return null, even when swings
                // exist. Unknown hole numbers also return null.
                if (scoringContext.IsFinishingHole || scoringContext.DidFinishHole)
                {
                    if (!scoringContext.EstimatedGrossScore.HasValue)
                    {
                        TryComputeScore(scoringContext);
                    }

                    return scoringContext.EstimatedGrossScore;
                }
            }

            return null;
        }

        #region Data Queueing and Processing

        /// <summary>
        /// Notifies the system that a change in system data signals the system to need a round of update
        /// </summary>
        protected void SetNeedsScoreUpdate() => needsScoreUpdate = true;

        protected void UpdateScoresIfNeeded()
        {
            if (needsScoreUpdate)
            {
                // Recomputes every hole, not only finishing ones, because a new swing may fall
                // inside any hole outline.
                foreach (var key in ScoringData.Keys)
                {
                    var scoringContext = ScoringData[key];
                    TryComputeScore(scoringContext);
                }

                // Cleared only after every hole has been recomputed.
                needsScoreUpdate = false;
            }
        }

        /// <summary>
        /// Compute the scores based on new data
        /// </summary>
        /// <param name="scoringContext">The contextual data to reference for the hole to evaluate</param>
        protected void TryComputeScore(ScoringContext scoringContext)
        {
            var swingActivitiesInHole = GetSwingActivity(scoringContext);
            var coordinates = swingActivitiesInHole?.Select(x => x.Coordinate)?.ToList();
            // Each cluster of swing positions counts as one stroke. For example, six swings
            // forming four clusters give an estimate of 4.
            var clusters = new CoordinateClustering().GetClusters(coordinates, 5.49, 1);

            scoringContext.EstimatedGrossScore = clusters.Count;
        }

        /// <summary>
        /// Gets a list of swing activity
        /// </summary>
        /// <param name="scoringContext">The contextual data to reference for the hole to evaluate</param>
        protected IEnumerable<SwingActivity> GetSwingActivity(ScoringContext scoringContext) =>
            SwingData
                .Where(swingActivity =>
                {
                    var holePolygon = scoringContext.HolePolygon;
                    var coordinate = swingActivity.Coordinate;

                    // Latitude goes first, as in CourseActivityAgent. The outlines must be built
                    // with the same axis order.
                    return holePolygon.Contains(new Point2D(coordinate.Latitude, coordinate.Longitude));
                })
                .ToList();

        #endregion

        #region Activity Handling

        protected void ProcessSwingActivity(SwingActivity swingActivity)
        {
            // Swings are kept without a hole number. They are assigned to holes at compute time by
            // testing them against each hole's outline.
            SwingData.Add(swingActivity);
            SetNeedsScoreUpdate();
        }

        protected void ProcessCourseActivity(CourseActivity courseActivity)
        {
            // Course activity is only forwarded. This agent reacts solely to what the hole agent
            // reports.
            HoleActivityAgent.NotifyCourseActivityChanged(courseActivity);
        }

        protected void ProcessHoleActivity(HoleActivity holeActivity)
        {
            // Activity for a hole that is not in the current course is ignored, and nothing is
            // dispatched.
            if (ScoringData.TryGetValue(holeActivity.HoleNumber, out var scoringContext))
            {
                switch (holeActivity.Type)
                {
                    case HoleActivityType.DidSkipHole:
                        // Clearing both flags makes the hole report no score again.
                        scoringContext.IsFinishingHole = false;
                        scoringContext.DidFinishHole = false;
                        break;
                    case HoleActivityType.WillFinishHole:
                        scoringContext.IsFinishingHole = true;
                        scoringContext.DidFinishHole = false;
                        // Marked dirty so the next read counts swings up to this point.
                        SetNeedsScoreUpdate();
                        break;
                    case HoleActivityType.DidFinishHole:
                        scoringContext.IsFinishingHole = false;
                        scoringContext.DidFinishHole = true;
                        SetNeedsScoreUpdate();
                        // Queued after the flags are set, so a listener that calls
                        // GetEstimatedGrossScore from the handler already gets a score.
                        EventQueue.Enqueue(new ScoringActivity()
                        {
                            Timestamp = DateTime.UtcNow,
                            HoleNumber = scoringContext.HoleNumber,
                            Type = ScoringActivityType.ScoreEstimateReady,
                        });
                        break;
                }

                DispatchEventsIfNeeded();
            }
        }

        protected void DispatchEventsIfNeeded()
        {
            // Events are raised synchronously on the thread that delivered the hole activity.
            while (EventQueue.Count > 0)
            {
                PostEvent(EventQueue.Dequeue());
            }
        }

        protected virtual void PostEvent(ScoringActivity activity)
        {
            ActivityUpdated?.Invoke(this, activity);
        }

        #endregion

        protected void GolfSwingDetected(object sender, EventArgs e)
        {
            // Reads the detector's current prediction at the moment the event fires.
            var templateOutput = GolfSwingDetector.ContinuousDTW.CurrentPredictedTemplateInfo;
            var templateLabel = templateOutput.I.Label;
            var confidenceScore = DynamicTimeWarp.ComputeSimilarity(templateOutput);

            // Without a device location a swing cannot be placed in any hole, so it is dropped.
            if (DeviceDataService.LatestData?.Location is LocationData deviceLocation)
            {
                ProcessSwingActivity(new SwingActivity
                {
                    Timestamp = DateTime.UtcNow,
                    TemplateLabel = templateLabel,
                    ConfidenceScore = confidenceScore,
                    Coordinate = deviceLocation.Coordinate
                });
            }
        }

        protected void CourseActivityUpdated(object sender, CourseActivity activity)
        {
            ProcessCourseActivity(activity);
        }

        protected void HoleActivityUpdated(object sender, HoleActivity activity)
        {
            ProcessHoleActivity(activity);
        }
    }
}
