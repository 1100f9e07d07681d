/*
 * Callbacks that QuickLinksViewModel raises on its view for raw quick-link and sponsor results,
 * the rebuilt section list, sponsor changes, and taps routed through each item's OnClick.
 */
using System.Collections.Generic;
using CyleRa.Mobile.QuickLinks.Models;
using Cylera.Mobile.Services.Common.Managers;

namespace CyleRa.Mobile.QuickLinks.ViewManagers {
    public interface IQuickLinksViewManager : IBaseViewManager
    {
        void OnDataUpdated(IList<QuickLinkSection> sections);

        void OnQuickLinksDataReceived(IList<QuickLinkSection> quickLinks);

        void OnSponsorsDataReceived(IList<SponsorItem> sponsors);

        void OnSponsorChanged(SponsorItem sponsor);

        void OnQuickLinkItemSelected(QuickLinkItem item);
    }
}
