/*
 * Extends the base view contract with one call that shows report settings: enabled state, minutes
 * and logs.
 */
using CyleRa.Business.Common;

namespace CyleRa.Business.AppDebug.DeveloperMode
{
    public interface IPmpReportSettingsViewManager : IBaseViewManager
    {
        void RefreshItems(bool enabled, int sessionInMin, int batchInMin, string logs);
        void ShowMessage(string message);
    }
}
