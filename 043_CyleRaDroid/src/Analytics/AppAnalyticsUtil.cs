/*
 * Forwards screen views and campaign hits to the IAnalyticsService resolved from Locator on each
 * call. A screen view is reported under the name ScreenViewMap gives for the object's runtime
 * type, so an unmapped screen is sent with an empty name.
 */
using CyleRa.Business;
using CyleRa.Business.Service;
using CyleRa.Droid.Analytics;
using IAnalyticsService = CyleRa.Business.Service.IAnalyticsService;

namespace CyleRa.Droid.Analytics
{
    public static class AppAnalyticsUtil
    {
        public static void TrackScreenView(object o)
        {
            var analyticsService = Locator.Get<IAnalyticsService>();

            analyticsService.OnScreenView(GetAnalyticsScreenName(o));
        }

        public static void TrackCampaignHit(string campaignUrl)
        {
            var analyticsService = Locator.Get<IAnalyticsService>();
            analyticsService.OnCampaignHit(campaignUrl);
        }

        static string GetAnalyticsScreenName(object o) => ScreenViewMap.GetAnalyticsScreenName(o);
    }
}
