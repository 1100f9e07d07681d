/*
 * Declares a recorder of analytics events for debugging, which toggles recording and toast
 * options, returns captured events asynchronously and clears them.
 */
using System.Threading.Tasks;
using System.Collections.Generic;
using CyleRa.Business.Events;

namespace CyleRa.Business.AppDebug.DeveloperMode
{
    public interface IAnalyticsDebugLogsService
    {
        bool IsRecording { get; }

        void Initialize();
        bool IsEventToastEnabled { get; }
        bool IsScreenToastEnabled { get; }

        Task<IList<AnalyticsEvent>> GetEventLogsAsync();
        Task ClearLogsAsync();
        /// <summary>
        /// Passing only isRecording passes false for both toast flags.
        /// </summary>
        void SetRecording(bool isRecording, bool showEventToast = false, bool showScreenToast = false);
    }
}
