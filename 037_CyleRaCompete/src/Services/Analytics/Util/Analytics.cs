/*
 * Static entry point that wraps event and screen reports and hands them to the registered
 * IAnalyticsService.
 */
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Services.Analytics.Interfaces;
using CyleRa.Compete.Services.Analytics.Models;

namespace CyleRa.Compete.Services.Analytics.Util
{
    public static class Analytics
    {
        /// <summary>
        /// Resolved from Locator on every access, so the service must be registered before the
        /// first report.
        /// </summary>
        public static IAnalyticsService AnalyticsService => Locator.Get<IAnalyticsService>();

        public static void ReportEvent(Event analyticsEvent)
        {
            AnalyticsService.ReportEvent(analyticsEvent);
        }

        public static void LogEvent(string name, params Parameter[] parameters)
        {
            ReportEvent(new LogEvent(name, parameters));
        }

        public static void SetScreen(string screenName = null, string screenClass = null)
        {
            ReportEvent(new ScreenEvent(screenName, screenClass));
        }

        /// <summary>
        /// The screen as a view shows it: the view's type is the screen class.
        /// </summary>
        public static void SetScreen(object view, string screenName)
        {
            // A null view gives a null screen class; GetType().Name is the short type name without
            // its namespace.
            SetScreen(screenName, view?.GetType().Name);
        }
    }
}
