/*
 * Routes navigation requests. NavigateToHome clears the login-view flag and calls the listener
 * registered by Initialize on the UI thread. NavigateToPlayTab builds an https link from the first
 * deep-link authority and the course-play landing route and opens it through the deep link
 * service.
 */
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.DeepLinking.Interfaces;
using CyleRa.Compete.DeepLinking.Models;
using CyleRa.Compete.Util;
using CyleRa.Social.ViewModels.Utils;

namespace CyleRa.Compete.Services.Common
{
    public class NavigationService : INavigationService
    {
        protected INavigationListener navigationListener;

        protected IPlatformService PlatformService => Locator.Get<IPlatformService>();

        public void Initialize(INavigationListener navigationListener)
        {
            this.navigationListener = navigationListener;
        }

        public virtual void NavigateToHome()
        {
            PlatformService.IsLoginViewShowing = false;

            // Before Initialize, or after it is given null, the listener is null and nothing is
            // called.
            ThreadingUtil.RunOnUiThread(() => navigationListener?.OnNavigateToHomeRequested());
        }

        /// <summary>
        /// Opens the play tab the way its deep link does.
        /// </summary>
        public virtual void NavigateToPlayTab()
        {
            Locator.Get<IDeepLinkService>().TryOpenDeepLink($"https://{CyleRa.Compete.DeepLinking.Util.Constants.Authorities[0]}{DeepLinkRoutes.RouteCoursePlayLanding}", out _);
        }
    }
}
