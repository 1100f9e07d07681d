using CyleRa.Compete.Services.Analytics.Models;

namespace CyleRa.Compete.Services.Analytics.Services
{
    /// <summary>
    /// Abstract base class to process <see cref="Event"/>s for analytics platforms.
    /// </summary>
    public abstract class BaseAnalyticsService : Interfaces.IAnalyticsService
    {
        /// <summary>
        /// Raised with each event reported, for the developer logs.
        /// </summary>
        public event System.EventHandler<Event> OnReport;

        /// <param name="analyticsEvent"><see cref="Event"/> instance to record in the Analytics platform</param>
        public void ReportEvent(Event analyticsEvent)
        {
            OnReport?.Invoke(this, analyticsEvent);

            // Dispatch goes through RunOnUiThread instead of running inline, so the LogEvent and
            // SetScreen overrides are reached only from that callback.
            CyleRa.Social.ViewModels.Utils.ThreadingUtil.RunOnUiThread(() => {
                DispatchEvent(analyticsEvent);
            });
        }

        /// <param name="analyticsEvent"><see cref="Event"/> instance to record in the Analytics platform</param>
        protected void DispatchEvent(Event analyticsEvent)
        {
            // Only LogEvent and ScreenEvent are handled; any other Event subtype is dropped
            // without error.
            switch (analyticsEvent)
            {
                case LogEvent logEvent:
                    LogEvent(logEvent.Name, logEvent.Parameters);
                    return;
                case ScreenEvent screenEvent:
                    SetScreen(screenEvent.ScreenName, screenEvent.ScreenClass);
                    break;
            }
        }

        protected abstract void LogEvent(string name, params Parameter[] parameters);
        protected abstract void SetScreen(string screenName, string screenClass);
    }
}
