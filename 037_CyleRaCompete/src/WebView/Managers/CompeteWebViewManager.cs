/*
 * Cancels a web view navigation whenever the deep link service opens the URL itself, and allows it
 * otherwise.
 */
using System;

using CyleRa.Compete.DeepLinking.Interfaces;
using CyleRa.Compete.WebView.Interfaces;

namespace CyleRa.Compete.WebView.Managers
{
    public class CompeteWebViewManager : WebViewManager
    {
        protected IDeepLinkService DeepLinkService { get; }

        public CompeteWebViewManager(IWebView webView, IDeepLinkService deepLinkService) : base(webView)
        {
            DeepLinkService = deepLinkService ?? throw new ArgumentNullException(nameof(deepLinkService));
        }

        public override bool ShouldStartNavigation(string url)
        {
            // The base ShouldStartNavigation is not consulted; any URL the service does not handle
            // is allowed.
            if (DeepLinkService.TryOpenDeepLink(url, out var _))
            {
                return false;
            }

            return true;
        }
    }
}
