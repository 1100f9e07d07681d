/*
 * Turns raw course activity into hole-level events, following at most three holes at a time. Each
 * CourseActivity goes to a HoleTracker already bound to its hole, or to a free one, and its type
 * is mapped to a trigger fired on that tracker's Stateless state machine. State changes call back
 * into the agent, which queues a HoleActivity for the skipped, near-greens and played states; the
 * queue is then drained in order and raised through ActivityUpdated. A tracker is freed when its
 * machine enters Indeterminate.
 */
using CyleRa.Compete.Services.AutoScoring.StateMachines;
using System;
using System.Collections.Generic;

namespace CyleRa.Compete.Services.AutoScoring.Agents
{
    public class HoleActivityAgent
    {
        /// <summary>
        /// With three trackers, activity for a fourth distinct hole is dropped until one tracker is
        /// freed.
        /// </summary>
        private const int MaxHoleTrackers = 3;

        /// <summary>
        /// Holds events produced by state changes until DispatchEventsIfNeeded raises them, so
        /// handlers run after the trigger has been fired.
        /// </summary>
        protected Queue<Models.HoleActivity> EventQueue { get; }
        protected IReadOnlyList<HoleTracker> HoleTrackers { get; }

        public bool IsMonitoringActivity { get; protected set; }

        public event EventHandler<Models.HoleActivity> ActivityUpdated;

        public HoleActivityAgent()
        {
            EventQueue = new Queue<Models.HoleActivity>();
            HoleTrackers = CreateHoleTrackers();
        }

        /// <summary>
        /// Fires Reset on every tracker; a tracker is freed only if that leads its machine to
        /// Indeterminate, where OnStateTransition clears its hole.
        /// </summary>
        public void NotifyCourseContextChanged(Models.CourseContext courseContext)
        {
            foreach (var holeTracker in HoleTrackers)
            {
                holeTracker.Reset();
            }
        }

        public void StartMonitoringActivity()
        {
            if (!IsMonitoringActivity)
            {
                IsMonitoringActivity = true;
            }
        }

        public void StopMonitoringActivity()
        {
            if (IsMonitoringActivity)
            {
                IsMonitoringActivity = false;
            }
        }

        public void NotifyCourseActivityChanged(Models.CourseActivity courseActivity)
        {
            // A null tracker means all three are bound to other holes; the activity is then
            // ignored, and queued events are not dispatched on this call.
            var holeTracker = GetAvailableHoleTracker(courseActivity.HoleNumber);
            if (holeTracker == null)
            {
                return;
            }

            // Binds a free tracker to this hole; a tracker already bound keeps its hole.
            if (!holeTracker.CurrentHole.HasValue)
            {
                holeTracker.CurrentHole = courseActivity.HoleNumber;
            }

            HoleTrackingTrigger? trackingTrigger = null;

            // Only four activity types map to a trigger; any other type fires nothing but still
            // lets queued events dispatch.
            switch (courseActivity.Type)
            {
                case Models.CourseActivityType.HolePolygonInside:
                    trackingTrigger = HoleTrackingTrigger.InsidePolygon;
                    break;
                case Models.CourseActivityType.HolePolygonOutside:
                    trackingTrigger = HoleTrackingTrigger.OutsidePolygon;
                    break;
                case Models.CourseActivityType.HoleTeesEntered:
                    trackingTrigger = HoleTrackingTrigger.InsideTees;
                    break;
                case Models.CourseActivityType.HoleGreensEntered:
                    trackingTrigger = HoleTrackingTrigger.InsideGreens;
                    break;
            }

            if (trackingTrigger != null)
            {
                holeTracker.StateMachine.Fire(trackingTrigger.Value);
            }

            // Dispatch comes after Fire so events queued by the resulting state change are raised
            // in the same call.
            DispatchEventsIfNeeded();
        }

        /// <summary>
        /// Each tracker's callback is wired to OnHoleTrackingStateChanged here, which is how state
        /// changes reach the agent.
        /// </summary>
        protected IReadOnlyList<HoleTracker> CreateHoleTrackers()
        {
            var holeTrackers = new List<HoleTracker>();
            for (int i = 0; i < MaxHoleTrackers; i++)
            {
                var holeTracker = new HoleTracker
                {
                    TrackingStateChanged = OnHoleTrackingStateChanged
                };
                holeTrackers.Add(holeTracker);
            }

            return holeTrackers.AsReadOnly();
        }

        /// <summary>
        /// Scans in creation order and returns the tracker already bound to holeNumber, or else
        /// the first free tracker.
        /// </summary>
        protected HoleTracker GetAvailableHoleTracker(int holeNumber)
        {
            foreach (var holeTracker in HoleTrackers)
            {
                // A null CurrentHole never equals an int, so free trackers are skipped here.
                // Example: first tracker on hole 4, second on 5, third free; hole 5 gets the
                // second, hole 6 the third, then hole 7 gets null.
                if (holeTracker.CurrentHole == holeNumber)
                {
                    return holeTracker;
                }
            }

            foreach (var holeTracker in HoleTrackers)
            {
                if (holeTracker.CurrentHole == null)
                {
                    return holeTracker;
                }
            }

            return null;
        }

        protected void Update()
        {
            DispatchEventsIfNeeded();
        }

        /// <summary>
        /// Drains the queue first in, first out, so listeners see events in the order the states
        /// changed.
        /// </summary>
        protected void DispatchEventsIfNeeded()
        {
            while (EventQueue.Count > 0)
            {
                var @event = EventQueue.Dequeue();
                PostEvent(@event);
            }
        }

        /// <summary>
        /// Virtual so a subclass can route events elsewhere; the base raises ActivityUpdated
        /// synchronously with the agent as sender.
        /// </summary>
        protected virtual void PostEvent(Models.HoleActivity activity)
        {
            ActivityUpdated?.Invoke(this, activity);
        }

        protected void OnHoleTrackingStateChanged(HoleTracker holeTracker)
        {
            // Falls back to 0 only when the tracker has no hole; the three handled states keep it
            // set, since only entering Indeterminate clears it.
            var holeNumber = holeTracker.CurrentHole ?? 0;
            switch (holeTracker.CurrentState)
            {
                case HoleTrackingState.HoleSkipped:
                    {
                        var @event = new Models.HoleActivity
                        {
                            Timestamp = DateTime.UtcNow,
                            HoleNumber = holeNumber,
                            Type = Models.HoleActivityType.DidSkipHole
                        };
                        EventQueue.Enqueue(@event);
                    }
                    break;
                case HoleTrackingState.NearGreens:
                    {
                        var @event = new Models.HoleActivity
                        {
                            Timestamp = DateTime.UtcNow,
                            HoleNumber = holeNumber,
                            Type = Models.HoleActivityType.WillFinishHole
                        };
                        EventQueue.Enqueue(@event);
                    }
                    break;
                case HoleTrackingState.HolePlayed:
                    {
                        var @event = new Models.HoleActivity
                        {
                            Timestamp = DateTime.UtcNow,
                            HoleNumber = holeNumber,
                            Type = Models.HoleActivityType.DidFinishHole
                        };
                        EventQueue.Enqueue(@event);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Binds one hole number to one state machine; a null CurrentHole marks the tracker as
        /// free.
        /// </summary>
        protected class HoleTracker: IDisposable
        {
            public string Name { get; set; }
            public int? CurrentHole { get; set; }
            public HoleTrackingState CurrentState => StateMachine.State;
            public HoleTrackingSM StateMachine { get; }
            public Action<HoleTracker> TrackingStateChanged { get; set; }

            public HoleTracker()
            {
                StateMachine = new HoleTrackingSM.Builder()
                                                .SetTransitionHandler(OnStateTransition)
                                                .Build();
            }

            public void Dispose()
            {
            }

            public void Reset()
            {
                StateMachine.Fire(HoleTrackingTrigger.Reset);
            }

            protected void OnStateTransition(Stateless.StateMachine<HoleTrackingState, HoleTrackingTrigger>.Transition transition)
            {
                // Clearing on Indeterminate happens before the callback, so the handler already sees the
                // tracker as free.
                var state = transition.Destination;
                if (state == HoleTrackingState.Indeterminate)
                {
                    CurrentHole = null;
                }
                // Runs for every transition, so the agent is called back even for states it
                // ignores.
                TrackingStateChanged?.Invoke(this);
            }
        }
    }
}
