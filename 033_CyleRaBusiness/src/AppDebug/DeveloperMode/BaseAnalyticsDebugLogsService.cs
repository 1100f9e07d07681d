/*
 * Records analytics events while recording is on. SetRecording attaches OnReported to the
 * analytics service's OnReport event. OnReported stores log and screen events in an in-memory
 * Akavache cache and may show a toast on the main thread. GetEventLogsAsync reads both event types
 * back in time order, and ClearLogsAsync invalidates them; subclasses supply ShowToast.
 */
using Akavache;
using CyleRa.Business.Events;
using CyleRa.Business.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace CyleRa.Business.AppDebug.DeveloperMode
{
    public abstract class BaseAnalyticsDebugLogsService : IAnalyticsDebugLogsService
    {
        protected abstract void ShowToast(string message);

        public bool IsRecording { get; protected set; }
        public bool IsEventToastEnabled { get; protected set; }
        public bool IsScreenToastEnabled { get; protected set; }

        /// <summary>
        /// BlobCache.InMemory, so the stored events are lost when the process ends.
        /// </summary>
        protected IBlobCache Cache => BlobCache.InMemory;

        protected IAnalyticsService AnalyticsService => Locator.Get<IAnalyticsService>();

        public BaseAnalyticsDebugLogsService()
        {
            IsRecording = false;
        }

        /// <summary>
        /// Nothing is kept between runs, so a start has nothing to restore: recording stays off
        /// until SetRecording turns it on.
        /// </summary>
        public virtual void Initialize()
        {
        }

        protected virtual void ReportScreen(ScreenAnalyticsEvent screenEvent)
        {
            try
            {
                if (IsRecording)
                {
                    // Gives a key such as "ScreenAnalyticsEvent-<ticks>", made from the type name
                    // and the current DateTime ticks.
                    var key = GetKey(nameof(ScreenAnalyticsEvent));
                    Cache.InsertObject(key, screenEvent);

                    if (IsScreenToastEnabled)
                    {
                        ShowToastOnMainthread($"Screen: {screenEvent?.ScreenName}");
                    }
                }
            }
            catch
            {
                // do nothing
            }
        }

        protected virtual void LogEvent(LogAnalyticsEvent logAnalyticsEvent)
        {
            try
            {
                if (IsRecording)
                {
                    var key = GetKey(nameof(LogAnalyticsEvent));
                    Cache.InsertObject(key, logAnalyticsEvent);

                    if (IsEventToastEnabled)
                    {
                        ShowToastOnMainthread($"Event: {logAnalyticsEvent?.EventKey}");
                    }
                }
            }
            catch
            {
                // do nothing
            }
        }

        protected virtual string GetKey(string name)
        {
            return string.Format("{0}-{1}", name, DateTime.Now.Ticks);
        }

        /// <summary>
        /// Reads each event type with its own query and skips a null result. It then joins the two
        /// lists and sorts them ascending by EventDatetime, so the view numbers events in time
        /// order.
        /// </summary>
        public virtual async Task<IList<AnalyticsEvent>> GetEventLogsAsync()
        {
            var screenEvents = await Cache.GetAllObjects<ScreenAnalyticsEvent>();
            var tChargeEvents = await Cache.GetAllObjects<LogAnalyticsEvent>();

            var list = new List<AnalyticsEvent>();
            if (screenEvents != null) list.AddRange(screenEvents);
            if (tChargeEvents != null) list.AddRange(tChargeEvents);

            list = list.OrderBy(x => x.EventDatetime).ToList();

            return list;
        }

        /// <summary>
        /// Errors while invalidating are ignored, so callers see the clear as finished either way.
        /// </summary>
        public virtual async Task ClearLogsAsync()
        {
            try
            {
                await Cache.InvalidateAllObjects<ScreenAnalyticsEvent>();
                await Cache.InvalidateAllObjects<LogAnalyticsEvent>();
            }
            catch
            {
                // do nothing
            }
        }

        public virtual void SetRecording(bool isRecording, bool showEventToast = false, bool showScreenToast = false)
        {
            IsRecording = isRecording;
            IsEventToastEnabled = showEventToast;
            IsScreenToastEnabled = showScreenToast;

            // Removing the handler first means repeated calls never attach OnReported twice, and
            // removing a handler that is not attached does nothing.
            AnalyticsService.OnReport -= OnReported;
            if (isRecording)
            {
                AnalyticsService.OnReport += OnReported;
            }
        }

        protected virtual void OnReported(object sender, AnalyticsEvent analyticsEvent)
        {
            // AnalyticsEvent types other than these two match no case and are not stored.
            switch (analyticsEvent)
            {
                case LogAnalyticsEvent log:
                    LogEvent(log);
                    break;
                case ScreenAnalyticsEvent screen:
                    ReportScreen(screen);
                    break;
            }
        }

        protected virtual void ShowToastOnMainthread(string message)
        {
            // Calls ShowToast directly when already on the main thread; otherwise it queues the
            // call there without waiting.
            if (MainThread.IsMainThread)
            {
                ShowToast(message);
            }
            else
            {
                MainThread.BeginInvokeOnMainThread(() => ShowToast(message));
            }
        }
    }
}
