using System.Collections.Generic;
using CyleRa.Business.Services.AboutPage.Models;

namespace CyleRa.Business.Services.AboutPage.ViewManagers
{
    public interface IAboutPageViewManager
    {
        void ShowAboutPageItemsList(IList<AboutPageItem> items);
        void ShowThirdPartyItemsList(IList<AboutPageItem> items);
        void OpenAboutPageItem(AboutPageItem item);
        void ShowSolviTroPreferenceCenter();
    }
}
