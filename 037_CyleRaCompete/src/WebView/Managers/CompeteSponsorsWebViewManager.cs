/*
 * Lets callers map exact URLs to actions: a matched URL runs its action and cancels the
 * navigation, any other URL goes through the base deep-link check, and every load clears the
 * cache.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using CyleRa.Compete.DeepLinking.Interfaces;
using CyleRa.Compete.WebView.Interfaces;

namespace CyleRa.Compete.WebView.Managers
{
    public class CompeteSponsorsWebViewManager : CompeteWebViewManager
    {
        public Dictionary<string, Action> LinkAction { get; set; }

        public CompeteSponsorsWebViewManager(IWebView webView, IDeepLinkService deepLinkService) : base(webView, deepLinkService)
        {
        }

        // NOTE: always attempt to clear the cache
        public override Task LoadUrlRequest(string url, bool clearCache = false)
        {
            return base.LoadUrlRequest(url, true);
        }

        public override bool ShouldStartNavigation(string url)
        {
            // A null map, or a URL not in it, falls through to the base check.
            if (LinkAction?.TryGetValue(url, out var action) == true)
            {
                action?.Invoke();
                return false;
            }

            return base.ShouldStartNavigation(url);
        }

    }
}
