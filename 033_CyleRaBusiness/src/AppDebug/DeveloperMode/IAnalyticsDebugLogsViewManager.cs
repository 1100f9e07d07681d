/*
 * Declares callbacks for an analytics debug log screen: busy state, error text, result lists,
 * clipboard copies and messages.
 */
using System.Collections.Generic;

namespace CyleRa.Business.AppDebug.DeveloperMode
{
    public interface IAnalyticsDebugLogsViewManager
    {
        void IsBusy(bool busy);
        void OnError(string message);
        void OnResults(IList<DebugLog> list);
        void CopyToClipboard(string copy);
        void ShowMessage(string message);
    }
}
