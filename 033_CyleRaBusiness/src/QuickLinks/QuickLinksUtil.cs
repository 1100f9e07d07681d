/*
 * Gives each quick-link location its configured ad section height, converted to platform units,
 * with 180 as the fallback.
 */
using Akavache;
using CyleRa.Business.Common;
using CyleRa.Business.Services.AppConfig;
using Newtonsoft.Json;

namespace CyleRa.Business.QuickLinks
{
    public static class QuickLinksUtil
    {
        public static IPlatformService PlatformService => Locator.Get<IPlatformService>();

        public static int GetAdViewContainerHeight(QuickLinkLocations quickLinkLocation)
        {
            var quicklinkConfig = AppConfigService.Configs?.QuicklinksConfig;

            // Locations without a case, or a missing config, fall back to 180 at the return.
            int? height = quickLinkLocation switch
            {
                QuickLinkLocations.MoreMenu => quicklinkConfig?.MoreMenuAdSectionHeight,
                QuickLinkLocations.CourseDetails=> quicklinkConfig?.CourseDetailsAdSectionHeight,
                QuickLinkLocations.CourseFilters => quicklinkConfig?.CourseFiltersAdSectionHeight,
                QuickLinkLocations.GeoSearchAndMapFilters => quicklinkConfig?.GeoMapFiltersAdSectionHeight,
                _ => 180
            };

            // Without a resolved PlatformService the result is 180 even when a height is
            // configured; for example, a configured 250 still returns 180.
            return PlatformService?.ToPlatformMeasure(height ?? 180) ?? 180;
        }
    }
}
