/*
 * Extends the base view contract with refreshing a list of device log items and copying text.
 */
using CyleRa.Business.Common;
using System.Collections.Generic;

namespace CyleRa.Business.AppDebug.DeveloperMode
{
    public interface IDeviceLogsViewManager : IBaseViewManager
    {
        void RefreshItems(IList<DeviceLogItemBase> items);
        void CopyToClipboard(string copy);
        void ShowMessage(string message);
    }
}
