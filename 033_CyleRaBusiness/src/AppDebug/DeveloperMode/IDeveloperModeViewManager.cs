/*
 * Extends the base view contract with showing the developer menu list and opening a chosen item's
 * view.
 */
using CyleRa.Business.Common;
using System.Collections.Generic;

namespace CyleRa.Business.AppDebug.DeveloperMode
{
    public interface IDeveloperModeViewManager : IBaseViewManager
    {
        void RefreshList(List<DeveloperModeItem> list);
        void OpenView(DeveloperModeItemType type);
    }
}
