/*
 * Records analytics events in the in-memory Akavache cache while recording is switched on, and
 * reads them back as a single time-ordered list. SetRecording attaches or detaches OnReported on
 * the analytics service's OnReport event. OnReported sends each log or screen event to its own
 * store method, which drops the event when not recording. GetEventLogsAsync and ClearLogsAsync
 * handle both event types together.
 */
using System.Linq;
using CyleRa.Business.Events;
using System.Collections.Generic;
using System.Threading.Tasks;
using Akavache;
using System.Reactive.Linq;

namespace CyleRa.Business.AppDebug.DeveloperMode
{
    public class AnalyticsDebugLogsService : IAnalyticsDebugLogsService
    {
        public bool IsRecording { get; protected set; }

        /// <summary>
        /// Each access returns the shared in-memory cache, so recorded events live only as long as
        /// the process.
        /// </summary>
        protected Akavache.IBlobCache Cache => Akavache.BlobCache.InMemory;
        /// <summary>
        /// Resolved again on each access instead of being held in a field.
        /// </summary>
        protected IAnalyticsService AnalyticsService => Locator.Get<IAnalyticsService>();

        public AnalyticsDebugLogsService()
        {
            IsRecording = false;
        }

        protected virtual void ReportScreen(ScreenAnalyticsEvent screenEvent)
        {
            try
            {
                // Events raised while recording is off are dropped, and the empty catch keeps
                // cache errors from reaching the caller.
                if (!IsRecording)
                {
                    return;
                }

                Cache.InsertObject(GetKey("ScreenAnalyticsEvent"), screenEvent);
            }
            catch
            {
            }
        }

        protected virtual void LogEvent(LogAnalyticsEvent logAnalyticsEvent)
        {
            try
            {
                if (!IsRecording)
                {
                    return;
                }

                Cache.InsertObject(GetKey("LogAnalyticsEvent"), logAnalyticsEvent);
            }
            catch
            {
            }
        }

        protected virtual string GetKey(string name)
        {
            // For example, at tick 100 this gives "ScreenAnalyticsEvent-100".
            return $"{name}-{System.DateTime.Now.Ticks}";
        }

        public virtual async Task<IList<AnalyticsEvent>> GetEventLogsAsync()
        {
            var analyticsEvents = await Cache.GetAllObjects<ScreenAnalyticsEvent>();
            var logEvents = await Cache.GetAllObjects<LogAnalyticsEvent>();

            List<AnalyticsEvent> logs = new List<AnalyticsEvent>();
            if (analyticsEvents != null)
            {
                logs.AddRange(analyticsEvents);
            }

            if (logEvents != null)
            {
                logs.AddRange(logEvents);
            }

            // Merges both types into one chronological list; OrderBy is stable, so events with
            // equal times keep screen-before-log order.
            logs = logs.OrderBy(x => x.EventDatetime).ToList();
            return logs;
        }

        public virtual async Task ClearLogsAsync()
        {
            try
            {
                await Cache.InvalidateAllObjects<ScreenAnalyticsEvent>();
                await Cache.InvalidateAllObjects<LogAnalyticsEvent>();
            }
            catch
            {
                // Any failure while clearing is swallowed, which can leave some events in the
                // cache.
                return;
            }
        }

        public virtual void SetRecording(bool isRecording)
        {
            IsRecording = isRecording;
            // Detaching first stops the handler from being attached twice after repeated calls,
            // because removing a handler that isn't attached does nothing.
            AnalyticsService.OnReport -= OnReported;

            if (isRecording)
            {
                AnalyticsService.OnReport += OnReported;
            }
        }

        protected virtual void OnReported(object sender, AnalyticsEvent analyticsEvent)
        {
            if (analyticsEvent is LogAnalyticsEvent logAnalyticsEvent)
            {
                LogEvent(logAnalyticsEvent);
            }
            else if (analyticsEvent is ScreenAnalyticsEvent screenEvent)
            {
                ReportScreen(screenEvent);
            }
        }
    }
}
