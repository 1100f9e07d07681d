/*
 * Builds the app-version upgrade service on top of the course-apps Refit client resolved from
 * Locator.
 */
using System.Net.Http;
using Cylera.Mobile.Force.Upgrade.Model;
using CyleRa.Business.Services.CourseAppsApi;
using CyleRa.Dev.Http;
using CyleRa.Mobile.Services.MessageHandler.Refit;

namespace CyleRa.Business.Services.ForceUpgrade
{
    public static class ForceUpgradeSettings
    {
        public static IAppVersionUpgradeService GetAppVersionApiProvider(bool isDev)
        {
            var courseAppsApi = Locator.Get<ICourseAppsApiRefit>();
            return new Cylera.Mobile.Force.Upgrade.Provider.AppVersionUpgradeService(
                new CyleRa.Business.Services.CourseAppsApi.AppVersionApiProvider(courseAppsApi));
        }

        /// <summary>
        /// Wraps the handler in an HttpLoggingHandler tagged "gn3-upgrade" only when isDev is true.
        /// Otherwise the handler is returned unchanged.
        /// </summary>
        private static HttpMessageHandler GetNetworkStatusMessageHandler(HttpMessageHandler messageHandler, bool isDev)
        {
            if (!isDev) return messageHandler;
            return new HttpLoggingHandler(
                "gn3-upgrade",
                messageHandler);
        }
    }
}
