using SolreZo.AppConfig;
using CyleRa.Model;

namespace CyleRa.Business
{
    public static class AdOverlayAnalyticsUtil
    {
        public const string EVENT_NAME_AD_OVERLAY = "adOverlay";

        public const string EVENT_CATEGORY_AD_OVERLAY = "Ad Overlay";

        /// <summary>
        /// One impression event per presented overlay, labelled with the overlay's id.
        /// </summary>
        public static void OnAdOverlayImpression(AdOverlay overlay)
        {
            Locator.Get<Service.IAnalyticsService>().OnEvent(EVENT_NAME_AD_OVERLAY, EVENT_CATEGORY_AD_OVERLAY,
                AnalyticsConstant.EVENT_ACTION_IMPRESSION, overlay?.Id);
        }
    }
}
