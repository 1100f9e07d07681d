/*
 * Extends WebViewManager so each navigation is first offered to the deep-link service and then to
 * an optional listener, and navigation failures are forwarded to that listener. The listener is
 * replaced by SetNavigationListener or by each call of the LoadUrlRequestAsync overload that takes
 * a listener, including with null.
 */
using System;
using System.Threading.Tasks;
using CyleRa.Business.Services.DeepLinks;

namespace CyleRa.Business.Common.WebView.Managers
{
    public class GnWebViewManager : WebViewManager
    {
        protected INavigationListener navigationListener;
        protected IDeepLinkService DeepLinkService { get; }

        public GnWebViewManager(IWebView webView, IDeepLinkService deepLinkService) : base(webView)
        {
            DeepLinkService = deepLinkService ?? throw new ArgumentNullException(nameof(deepLinkService));
        }

        /// <summary>
        /// Set the handler to receive callbacks from this WebViewManager.
        /// <para>It's suggested to call this only if navigationListener param of <see cref="LoadUrlRequestAsync(string, INavigationListener, bool)"/> is  null.</para>
        /// </summary>
        /// <param name="navigationListener">The listener to be added.</param>
        public virtual void SetNavigationListener(INavigationListener navigationListener)
        {
            this.navigationListener = navigationListener;
        }

        public virtual async Task LoadUrlRequestAsync(string url, INavigationListener navigationListener, bool clearCache)
        {
            // A null listener here clears one set earlier through SetNavigationListener.
            this.navigationListener = navigationListener;
            await LoadUrlRequestAsync(url, clearCache);
        }

        public override bool ShouldStartNavigation(string url)
        {
            // The deep-link result goes to the listener, which may override it; with no listener
            // it decides alone. Navigation starts only when the final flag is false.
            var nativeFlag = DeepLinkService.TryOpenDeepLink(url, out _);
            var listenerFlag = navigationListener?.ShouldStartNavigation(url, nativeFlag) ?? nativeFlag;
            return !listenerFlag;
        }

        public override void DidFailNavigation(object token, Exception error)
        {
            // Base first, so the pending load and reload tasks are faulted and NavigationFinished
            // raised before the listener hears of the error.
            base.DidFailNavigation(token, error);
            navigationListener?.OnNavigationFailed(error);
        }

        public override void Dispose()
        {
            base.Dispose();
            // Cleared so later callbacks such as DidFailNavigation no longer reach it.
            this.navigationListener = null;
        }
    }
}
