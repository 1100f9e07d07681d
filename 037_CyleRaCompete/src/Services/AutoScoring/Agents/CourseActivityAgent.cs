/*
 * Turns the device's location stream into course events, such as entering or leaving a hole's
 * tees, greens or outline polygon. Each device update runs Update on a worker task, which under
 * one shared lock walks every hole in the current course context and feeds three area trackers
 * (tees, greens and polygon). Each tracker follows at most one hole at a time, smooths its
 * readings through a debouncer and a state machine, and timeouts fire from a timer thread under
 * the same lock. State changes become queued CourseActivity items that are raised through
 * ActivityUpdated at the end of an update.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Timers;
using CyleRa.Compete.Device.Data.Interfaces;
using CyleRa.Compete.Device.Data.Models;
using CyleRa.Compete.Library;
using CyleRa.Compete.Services.AutoScoring.Models;
using CyleRa.Compete.Services.AutoScoring.StateMachines;

namespace CyleRa.Compete.Services.AutoScoring.Agents
{
    public class CourseActivityAgent : IDisposable
    {
        #region Constants

        /// <summary>
        /// The device counts as at the tees when it is within this distance of the tees center, and
        /// as at the greens when it is within the next distance of the greens center; both are
        /// compared directly with the result of Coordinate.GetDistance.
        /// </summary>
        private const double TeesProximityThresholdMeters = (double)32;
        private const double GreensProximityThresholdMeters = (double)45.72;

        /// <summary>
        /// The threshold goes to each debouncer in NotifyDataUpdateIntervalChanged, and the timeout
        /// becomes each tracker's timer interval (24 s gives 24000 ms).
        /// </summary>
        private const double EventTransitionThresholdSeconds = (double)12;
        private const double EventTransitionTimeoutSeconds = (double)24;

        #endregion

        #region Dependencies

        protected IDeviceDataService DeviceDataService { get; }
        protected Queue<CourseActivity> EventQueue { get; }
        protected AreaTracker TeesAreaTracker { get; }
        protected AreaTracker GreensAreaTracker { get; }
        protected AreaTracker PolygonAreaTracker { get; }

        /// <summary>
        /// Shared by Update, NotifyCourseContextChanged and every tracker's timer callback, so that
        /// location updates, context swaps and timeouts never drive the state machines
        /// concurrently.
        /// </summary>
        private readonly object updateLock = new object();

        #endregion

        #region Public Properties

        public CourseContext CourseContext { get; protected set; }
        public bool IsMonitoringActivity { get; protected set; }

        #endregion

        #region Events

        public event EventHandler<CourseActivity> ActivityUpdated;

        #endregion

        /// <summary>
        /// Initializes an instance of the <see cref="CourseActivityAgent"/> class.
        /// </summary>
        /// <param name="deviceDataService">The device data-service dependency</param>
        public CourseActivityAgent(IDeviceDataService deviceDataService)
        {
            DeviceDataService = deviceDataService ?? throw new ArgumentNullException(nameof(deviceDataService));

            EventQueue = new Queue<CourseActivity>();
            // All three trackers share the same timeout, state callback style and lock, and differ
            // only in which proximity test feeds them.
            TeesAreaTracker = new AreaTracker(EventTransitionTimeoutSeconds);
            GreensAreaTracker = new AreaTracker(EventTransitionTimeoutSeconds);
            PolygonAreaTracker = new AreaTracker(EventTransitionTimeoutSeconds);

            TeesAreaTracker.TrackingStateChanged = OnTeesAreaStateChanged;
            GreensAreaTracker.TrackingStateChanged = OnGreensAreaStateChanged;
            PolygonAreaTracker.TrackingStateChanged = OnPolygonAreaStateChanged;

            TeesAreaTracker.SyncRoot = updateLock;
            GreensAreaTracker.SyncRoot = updateLock;
            PolygonAreaTracker.SyncRoot = updateLock;
        }

        public void Dispose() => StopMonitoringActivity();

        /// <summary>
        /// Resetting under the lock keeps an Update in progress from matching hole numbers of the
        /// old course against trackers that were latched to it.
        /// </summary>
        public void NotifyCourseContextChanged(CourseContext courseContext)
        {
            lock (updateLock)
            {
                CourseContext = courseContext;
                TeesAreaTracker.Reset();
                GreensAreaTracker.Reset();
                PolygonAreaTracker.Reset();
            }
        }

        /// <summary>
        /// The flag keeps repeated calls from subscribing the handler twice, which would double
        /// every Update; StopMonitoringActivity uses it the same way to avoid unsubscribing when
        /// nothing is attached.
        /// </summary>
        public void StartMonitoringActivity()
        {
            if (!IsMonitoringActivity)
            {
                DeviceDataService.DataUpdated += OnDeviceDataUpdated;
                IsMonitoringActivity = true;
            }
        }

        public void StopMonitoringActivity()
        {
            if (IsMonitoringActivity)
            {
                DeviceDataService.DataUpdated -= OnDeviceDataUpdated;
                IsMonitoringActivity = false;
            }
        }

        /// <summary>
        /// Must run before monitoring starts, or whenever the device interval changes, so each
        /// debouncer knows how many samples make up the threshold period. The frequency is rounded
        /// up, so a computed 1.25 Hz is configured as 2.
        /// </summary>
        public void NotifyDataUpdateIntervalChanged()
        {
            var dataUpdateIntervalSeconds = DeviceDataService.UpdateInterval;
            var dataUpdateIntervalHz = (uint)Math.Ceiling(Units.TimePeriodToFrequency(dataUpdateIntervalSeconds));

            TeesAreaTracker.Debouncer.Configure(dataUpdateIntervalHz, EventTransitionThresholdSeconds);
            GreensAreaTracker.Debouncer.Configure(dataUpdateIntervalHz, EventTransitionThresholdSeconds);
            PolygonAreaTracker.Debouncer.Configure(dataUpdateIntervalHz, EventTransitionThresholdSeconds);
        }

        /// <summary>
        /// Every hole is checked on every update, but a tracker that is already latched ignores all
        /// holes except its own. Events queued by the tracker callbacks are dispatched before the
        /// lock is released, so ActivityUpdated subscribers run while the lock is held.
        /// </summary>
        protected void Update()
        {
            lock (updateLock)
            {
                CourseContext?.EnumerateHoleFeatures((key, value) =>
                {
                    ProcessTeesProximity(value);
                    ProcessGreensProximity(value);
                    ProcessHolePolygons(value);
                });
                DispatchEventsIfNeeded();
            }
        }

        protected void ProcessTeesProximity(HoleContext context)
        {
            var teesDistance = GetDistanceFromDevice(context.TeesCenter);

            // Without a device location, nothing is read, so trackers keep their state until a
            // later update has a fix.
            if (!teesDistance.HasValue)
            {
                return;
            }

            var atTees = (teesDistance <= TeesProximityThresholdMeters);
            // The weight grows with the distance from the threshold in either direction: 0 m gives
            // 1, 16 m gives |0.5 - 1| = 0.5, 32 m gives 0, and 64 m gives 1 again. The greens
            // weight follows the same formula with its own threshold.
            var weightTees = (float)Math.Abs((teesDistance.Value / TeesProximityThresholdMeters) - 1);

            ProcessTargetAreaProximity(context, TeesAreaTracker, atTees, weightTees);
        }

        protected void ProcessGreensProximity(HoleContext context)
        {
            var greensDistance = GetDistanceFromDevice(context.GreensCenter);

            if (!greensDistance.HasValue)
            {
                return;
            }

            var atGreens = (greensDistance <= GreensProximityThresholdMeters);
            var weightGreens = (float)Math.Abs((greensDistance.Value / GreensProximityThresholdMeters) - 1);

            ProcessTargetAreaProximity(context, GreensAreaTracker, atGreens, weightGreens);
        }

        protected void ProcessHolePolygons(HoleContext context)
        {
            var currentCoordinate = LatestLocation?.Coordinate;

            if (!currentCoordinate.HasValue)
            {
                return;
            }

            var point = new Point2D(currentCoordinate.Value.Latitude, currentCoordinate.Value.Longitude);
            // The polygon test uses latitude as X and longitude as Y, matching how the hole
            // polygon is checked against swing coordinates elsewhere.
            var atHolePolygon = context.HolePolygon.Contains(point);

            // No weight is passed here, so polygon readings use the default weight of 0.
            ProcessTargetAreaProximity(context, PolygonAreaTracker, atHolePolygon);
        }

        protected void ProcessTargetAreaProximity
        (
            HoleContext context,
            AreaTracker areaTracker,
            bool isNearTargetArea,
            float computedWeight = 0f
        )
        {
            // A latched tracker debounces the reading and asks the state machine to re-check the
            // area only for its own hole; readings for other holes are dropped. An idle tracker
            // latches onto the first hole, in enumeration order, whose raw reading is near, and
            // does so without debouncing that first reading.
            if (areaTracker.CurrentHole.HasValue)
            {
                if (areaTracker.CurrentHole.Value == context.HoleNumber)
                {
                    areaTracker.Debouncer.Read(isNearTargetArea, computedWeight);
                    areaTracker.StateMachine.Fire(AreaTrackingTrigger.CheckTargetArea);
                }
            }
            else if (isNearTargetArea)
            {
                areaTracker.CurrentHole = context.HoleNumber;
                areaTracker.StateMachine.Fire(AreaTrackingTrigger.ThresholdCrossed);
            }
        }

        /// <summary>
        /// Drains the queue in order, including events queued by timer-driven transitions since the
        /// previous update.
        /// </summary>
        protected void DispatchEventsIfNeeded()
        {
            while (EventQueue.Count > 0)
            {
                PostEvent(EventQueue.Dequeue());
            }
        }

        protected virtual void PostEvent(CourseActivity activity)
        {
            ActivityUpdated?.Invoke(this, activity);
        }

        protected void OnTeesAreaStateChanged(AreaTracker areaTracker)
        {
            // Falls back to hole 0 if the tracker has no hole; Entered and Exited keep
            // CurrentHole, because only the move to Indeterminate clears it.
            var currentHole = areaTracker.CurrentHole.GetValueOrDefault();

            // Only Entered and Exited produce events; other states of the state machine are
            // ignored by all three callbacks.
            switch (areaTracker.CurrentState)
            {
                case AreaTrackingState.Entered:
                    EventQueue.Enqueue(new CourseActivity()
                    {
                        Timestamp = DateTime.UtcNow,
                        HoleNumber = currentHole,
                        Type = CourseActivityType.HoleTeesEntered,
                    });
                    break;

                case AreaTrackingState.Exited:
                    EventQueue.Enqueue(new CourseActivity()
                    {
                        Timestamp = DateTime.UtcNow,
                        HoleNumber = currentHole,
                        Type = CourseActivityType.HoleTeesExited,
                    });
                    break;
            }
        }

        protected void OnGreensAreaStateChanged(AreaTracker areaTracker)
        {
            var currentHole = areaTracker.CurrentHole.GetValueOrDefault();

            switch (areaTracker.CurrentState)
            {
                case AreaTrackingState.Entered:
                    EventQueue.Enqueue(new CourseActivity()
                    {
                        Timestamp = DateTime.UtcNow,
                        HoleNumber = currentHole,
                        Type = CourseActivityType.HoleGreensEntered,
                    });
                    break;

                case AreaTrackingState.Exited:
                    EventQueue.Enqueue(new CourseActivity()
                    {
                        Timestamp = DateTime.UtcNow,
                        HoleNumber = currentHole,
                        Type = CourseActivityType.HoleGreensExited,
                    });
                    break;
            }
        }

        protected void OnPolygonAreaStateChanged(AreaTracker areaTracker)
        {
            var currentHole = areaTracker.CurrentHole.GetValueOrDefault();

            switch (areaTracker.CurrentState)
            {
                case AreaTrackingState.Entered:
                    EventQueue.Enqueue(new CourseActivity()
                    {
                        Timestamp = DateTime.UtcNow,
                        HoleNumber = currentHole,
                        Type = CourseActivityType.HolePolygonInside,
                    });
                    break;

                case AreaTrackingState.Exited:
                    EventQueue.Enqueue(new CourseActivity()
                    {
                        Timestamp = DateTime.UtcNow,
                        HoleNumber = currentHole,
                        Type = CourseActivityType.HolePolygonOutside,
                    });
                    break;
            }
        }

        #region Helpers

        private LocationData LatestLocation => DeviceDataService?.LatestData?.Location;

        /// <summary>
        /// Returns null when the device has no location yet, and the proximity methods treat that
        /// as "skip this hole".
        /// </summary>
        private double? GetDistanceFromDevice(Coordinate targetCoordinate)
        {
            var deviceCoordinate = LatestLocation?.Coordinate;

            if (deviceCoordinate.HasValue)
            {
                return Coordinate.GetDistance(deviceCoordinate.Value, targetCoordinate);
            }

            return null;
        }

        #endregion

        #region Device Data Event Handlers

        /// <summary>
        /// Runs Update on the thread pool so the device data event is not blocked; overlapping
        /// updates wait on the lock and run one after another.
        /// </summary>
        protected void OnDeviceDataUpdated(object sender, DeviceData e)
        {
            Task.Run(Update);
        }

        #endregion

        /// <summary>
        /// Pairs a debouncer and a state machine for one kind of area, plus the hole it is
        /// currently following and a one-shot timer that limits how long it may stay in proximity.
        /// </summary>
        protected class AreaTracker : IDisposable
        {
            public string Name { get; set; }
            public Debouncer Debouncer { get; }
            public AreaTrackingSM StateMachine { get; }
            public Action<AreaTracker> TrackingStateChanged { get; set; }

            public AreaTrackingState CurrentState => StateMachine.State;

            public int? CurrentHole { get; set; }

            /// <summary>
            /// The owning agent replaces this default with its update lock so that timer callbacks
            /// are serialized with Update.
            /// </summary>
            public object SyncRoot { get; set; } = new object();

            protected Timer TimeoutTimer { get; set; }

            public AreaTracker(double proximityTimeoutInterval)
            {
                // With AutoReset off, each Start gives exactly one Elapsed callback, raised on a
                // thread pool thread.
                TimeoutTimer = new Timer { Enabled = false, AutoReset = false };
                TimeoutTimer.Elapsed += OnTimeoutTimerElapsed;
                TimeoutTimer.Interval = proximityTimeoutInterval * 1000;

                Debouncer = new Debouncer();

                StateMachine = new AreaTrackingSM
                   .Builder()
                   .SetTargetAreaCheckFunc(IsAtTargetArea)
                   .SetTransitionHandler(OnStateTransition)
                   .Build();
            }

            public void Dispose() => StopTimeoutTimer();

            public void Reset() => StateMachine.Fire(AreaTrackingTrigger.Reset);

            #region State Transitions

            /// <summary>
            /// The state machine decides whether the area is reached from the debounced output, not
            /// from the raw reading.
            /// </summary>
            protected bool IsAtTargetArea() => Debouncer.Output;

            /// <summary>
            /// Going back to Indeterminate releases the tracker: it stops the timer, clears the
            /// debouncer and drops CurrentHole, so the next near reading for any hole can latch it
            /// again. The owner's callback runs after this bookkeeping, for every transition.
            /// </summary>
            protected void OnStateTransition(AreaTrackingSM.Transition transition)
            {
                switch (transition.Destination)
                {
                    case AreaTrackingState.Indeterminate:
                        StopTimeoutTimer();
                        Debouncer.Reset();
                        CurrentHole = null;
                        break;

                    case AreaTrackingState.InProximity:
                        // If the debounced reading does not confirm entry before the interval
                        // elapses, the timer fires TimedOut; reaching Entered stops the timer
                        // first.
                        StartTimeoutTimer();
                        break;

                    case AreaTrackingState.Entered:
                        StopTimeoutTimer();
                        break;
                }

                TrackingStateChanged?.Invoke(this);
            }

            protected void StartTimeoutTimer() => TimeoutTimer?.Start();

            protected void StopTimeoutTimer() => TimeoutTimer?.Stop();

            protected void OnTimeoutTimerElapsed(object sender, EventArgs e)
            {
                // This runs on a timer thread, so it takes the shared lock before touching the
                // state machine. Any events it queues wait for the next Update to dispatch them.
                lock (SyncRoot)
                {
                    StateMachine.Fire(AreaTrackingTrigger.TimedOut);
                }
            }

            #endregion
        }
    }
}
