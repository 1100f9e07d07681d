using System.Collections.Generic;
using CyleRa.Business.Features;

namespace CyleRa.Business.ViewModels
{
    public interface IMenuViewManager
    {
        void IsBusy(bool busy);
        void OnToggleBottomCTASection(bool isAuthenticated);
        void OnRefresh(IEnumerable<GnFeatureItemBase> menuItems);
    }
}
