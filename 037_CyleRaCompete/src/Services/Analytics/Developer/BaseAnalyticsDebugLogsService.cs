using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Services.Analytics.Interfaces;
using CyleRa.Compete.Services.Analytics.Models;
using CyleRa.Social.ViewModels.Utils;

namespace CyleRa.Compete.Services.Analytics.Developer
{
    /// <summary>
    /// An analytics event as recorded, with the time it was reported.
    /// </summary>
    public class RecordedEvent
    {
        public DateTime Time { get; set; }

        public Event Event { get; set; }
    }

    /// <summary>
    /// Keeps the reported events in memory while recording is on (lost when the process ends) and
    /// toasts them when asked; the platform shows the toast.
    /// </summary>
    public abstract class BaseAnalyticsDebugLogsService : IAnalyticsDebugLogsService
    {
        private readonly List<RecordedEvent> events = new List<RecordedEvent>();

        protected abstract void ShowToast(string message);

        public bool IsRecording { get; protected set; }
        public bool IsEventToastEnabled { get; protected set; }
        public bool IsScreenToastEnabled { get; protected set; }

        protected IAnalyticsService AnalyticsService => Locator.Get<IAnalyticsService>();

        public virtual Task<IList<RecordedEvent>> GetEventLogsAsync()
        {
            lock (events)
            {
                return Task.FromResult<IList<RecordedEvent>>(events.OrderBy(x => x.Time).ToList());
            }
        }

        public virtual Task ClearLogsAsync()
        {
            lock (events)
            {
                events.Clear();
            }
            return Task.CompletedTask;
        }

        public virtual void SetRecording(bool isRecording, bool showEventToast = false, bool showScreenToast = false)
        {
            IsRecording = isRecording;
            IsEventToastEnabled = showEventToast;
            IsScreenToastEnabled = showScreenToast;

            // Unsubscribes first, so repeated calls leave at most one subscription.
            AnalyticsService.OnReport -= OnReported;
            if (isRecording)
            {
                AnalyticsService.OnReport += OnReported;
            }
        }

        protected virtual void OnReported(object sender, Event analyticsEvent)
        {
            if (!IsRecording)
            {
                return;
            }

            lock (events)
            {
                events.Add(new RecordedEvent { Time = DateTime.Now, Event = analyticsEvent });
            }

            switch (analyticsEvent)
            {
                case LogEvent log when IsEventToastEnabled:
                    ThreadingUtil.RunOnUiThread(() => ShowToast($"Event: {log.Name}"));
                    break;
                case ScreenEvent screen when IsScreenToastEnabled:
                    ThreadingUtil.RunOnUiThread(() => ShowToast($"Screen: {screen.ScreenName}"));
                    break;
            }
        }
    }
}
