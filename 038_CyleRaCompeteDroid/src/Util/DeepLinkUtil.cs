using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.DeepLinking.Interfaces;
using CyleRa.Compete.DeepLinking.Models;

namespace CyleRa.Compete.DeepLinking.Util
{
    /// <summary>
    /// The app's own links: built from the scheme and host its launcher answers, opened through the
    /// deep link service.
    /// </summary>
    public static class DeepLinkUtil
    {
        /// <summary>
        /// The link to the notifications screen, on the app's first scheme and host.
        /// </summary>
        public static string GetNotificationsUrl()
        {
            return $"{Constants.Schemes[0]}://{Constants.Authorities[0]}{DeepLinkRoutes.RouteNotifications}";
        }

        /// <summary>
        /// True when the URL is one of the app's links and the deep link service opened it.
        /// </summary>
        public static bool TryOpenUrl(string url)
        {
            return Locator.Get<IDeepLinkService>().TryOpenDeepLink(url, out _);
        }
    }
}
