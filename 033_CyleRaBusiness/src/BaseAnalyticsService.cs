/*
 * Routes analytics events to the subclass's LogEvent and SetScreen hooks on the UI thread, then
 * raises OnReport with the same event. Screen events first go through a background task that drops
 * a repeat of a screen name seen within the delay window. Other events are dispatched at once. One
 * name set is shared by all pending tasks.
 */
using CyleRa.Business.AppDebug.DeveloperMode;
using CyleRa.Business.Events;
using CyleRa.Business.Util;
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using CyleRa.Social.ViewModels.Utils;

namespace CyleRa.Business
{
    public abstract class BaseAnalyticsService : IAnalyticsService
    {
        protected int delayInMillisec;
        /// <summary>
        /// Screen names dispatched in the current window. It is created on the first screen event.
        /// </summary>
        protected ConcurrentDictionary<string, string> concurrentDictionary;

        protected abstract void LogEvent(LogAnalyticsEvent logEvent);
        protected abstract void SetScreen(ScreenAnalyticsEvent screenEvent);
        protected IAnalyticsDebugLogsService DebugLogsService => Locator.Get<IAnalyticsDebugLogsService>();

        public event EventHandler<AnalyticsEvent> OnReport;

        public BaseAnalyticsService()
        {
            delayInMillisec = 500;
        }

        public void ReportEvent(AnalyticsEvent analyticsEvent)
        {
            if (analyticsEvent is ScreenAnalyticsEvent screenEvent)
            {
                AddToReportingQueue(screenEvent);
            }
            else
            {
                DispatchEvent(analyticsEvent);
            }
        }

        protected virtual void AddToReportingQueue(ScreenAnalyticsEvent screenEvent)
        {
            Task.Run(() => ProcessTaskAsync(screenEvent));
        }

        protected async Task ProcessTaskAsync(ScreenAnalyticsEvent screenEvent)
        {
            if (concurrentDictionary == null)
                concurrentDictionary = new ConcurrentDictionary<string, string>();

            // With the 500 ms default, screen A at 0 ms is dispatched. A again at 200 ms finds the
            // key and is dropped. The first task clears the set at 500 ms, so A at 600 ms is
            // dispatched.
            if (!concurrentDictionary.ContainsKey(screenEvent.ScreenName))
            {
                concurrentDictionary[screenEvent.ScreenName] = screenEvent.ScreenName;
                DispatchEvent(screenEvent);
            }

            await Task.Delay(delayInMillisec);

            // Removes every name, not just this event's, so a task that ends also reopens the
            // window for names added by later tasks.
            concurrentDictionary.Clear();
        }

        /// <summary>
        /// An event that is neither a log event nor a screen event reaches no hook but still raises
        /// OnReport.
        /// </summary>
        protected virtual void DispatchEvent(AnalyticsEvent analyticsEvent)
        {
            ThreadingUtil.RunOnUiThread(() =>
            {
                switch (analyticsEvent)
                {
                    case LogAnalyticsEvent logEvent:
                        LogEvent(logEvent);
                        break;
                    case ScreenAnalyticsEvent screenEvent:
                        SetScreen(screenEvent);
                        break;
                }

                OnReport?.Invoke(this, analyticsEvent);
            });
        }
    }
}
