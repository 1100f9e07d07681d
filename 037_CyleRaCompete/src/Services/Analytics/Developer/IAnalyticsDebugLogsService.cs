using System.Collections.Generic;
using System.Threading.Tasks;

namespace CyleRa.Compete.Services.Analytics.Developer
{
    /// <summary>
    /// Records the analytics events the app reports while recording is on, for the developer logs
    /// screen.
    /// </summary>
    public interface IAnalyticsDebugLogsService
    {
        bool IsRecording { get; }
        bool IsEventToastEnabled { get; }
        bool IsScreenToastEnabled { get; }

        /// <summary>
        /// The recorded events, oldest first.
        /// </summary>
        Task<IList<RecordedEvent>> GetEventLogsAsync();

        Task ClearLogsAsync();

        /// <summary>
        /// Sets all three flags; both toasts default to off.
        /// </summary>
        void SetRecording(bool isRecording, bool showEventToast = false, bool showScreenToast = false);
    }
}
