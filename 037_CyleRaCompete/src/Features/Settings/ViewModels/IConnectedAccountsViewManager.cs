using System.Collections.Generic;
using CyleRa.Compete.Base.ViewManagers;

namespace CyleRa.Compete.Features.Settings.ViewModels
{
    /// <summary>
    /// The connected-accounts list and where its rows lead.
    /// </summary>
    public interface IConnectedAccountsViewManager : IBaseViewManager, IProgressViewManager
    {
        void LoadItems(IList<ConnectedAccountsItem> items);

        void ShowLinkedHandicapHome();
    }
}
