using CyleRa.Compete.Services.Analytics.Models;

namespace CyleRa.Compete.Services.Analytics.Interfaces
{
    /// <summary>
    /// Where the app's analytics events go; the platform registers its reporter.
    /// </summary>
    public interface IAnalyticsService
    {
        void ReportEvent(Event analyticsEvent);

        /// <summary>
        /// Raised with each event reported, for the developer logs.
        /// </summary>
        event System.EventHandler<Event> OnReport;
    }
}
