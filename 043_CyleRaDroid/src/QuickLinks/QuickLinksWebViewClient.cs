/*
 * Turns WebView load events into calls on the provider given at construction. Scripts stored
 * through SetInitialScripts are evaluated at the start of every page load, before the provider
 * hears of the navigation. Errors count only for main-frame requests, so failing images or other
 * subresources never mark the navigation as failed. Network and HTTP errors both reach the
 * provider through the overridable OnNavigationFailed, with the URL as text.
 */
using System;
using System.Collections.Generic;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Webkit;
using Java.Interop;

namespace CyleRa.Droid.QuickLinks
{
    /// <summary>
    /// WebViewClient that allows for responding to WebView loading events as necessary.
    /// </summary>
    public class QuickLinksWebViewClient : WebViewClient
    {
        protected IQuickLinksWebViewClientProvider handler;
        /// <summary>
        /// Null until SetInitialScripts runs; OnPageStarted then treats it as an empty list.
        /// </summary>
        protected IList<string> initialScripts;

        public QuickLinksWebViewClient(IQuickLinksWebViewClientProvider handler)
        {
            this.handler = handler;
        }

        public virtual void SetInitialScripts(IList<string> script)
        {
            initialScripts = script ?? new List<string>();
        }

        /// <summary>
        /// Handle the start of a page load.
        /// </summary>
        /// <param name="view">The WebView instance.</param>
        /// <param name="url">The current URL.</param>
        /// <param name="favicon">The current favicon (if set).</param>
        public override void OnPageStarted(WebView view, string url, Bitmap favicon)
        {
            if (initialScripts == null) initialScripts = new List<string>();

            // Runs on every page start, so the same scripts are injected again on each later
            // navigation or reload; the null callback discards their results.
            foreach (var script in initialScripts)
            {
                view.EvaluateJavascript(script, null);
            }

            handler.OnNavigationStarted(url);
        }

        /// <summary>
        /// Handle the end of a page load.
        /// </summary>
        /// <param name="view">The WebView instance.</param>
        /// <param name="url">The current URL.</param>
        public override void OnPageFinished(WebView view, string url)
        {
            handler.OnNavigationEnded();
        }

        /// <summary>
        /// Handle an error in WebResource retrieval.
        /// </summary>
        /// <param name="view">The WebView.</param>
        /// <param name="request">The WebResource request.</param>
        /// <param name="error">The error.</param>
        public override void OnReceivedError(WebView view, IWebResourceRequest request, WebResourceError error)
        {
            // A null request is treated as main-frame: null == false is false, so only a request
            // known to be a subframe returns early.
            if (request?.IsForMainFrame == false) return;
            // Below API level M the description is dropped and null is passed on.
            string description = Build.VERSION.SdkInt >= BuildVersionCodes.M ? error?.Description : null;
            OnNavigationFailed(GetPath(request?.Url), description);
        }

        /// <summary>
        /// Handle a bad HTTP response.
        /// </summary>
        /// <param name="view">The WebView.</param>
        /// <param name="request">The WebResource request.</param>
        /// <param name="errorResponse">The error response.</param>
        public override void OnReceivedHttpError(WebView view, IWebResourceRequest request, WebResourceResponse errorResponse)
        {
            if (request?.IsForMainFrame == false) return;
            OnNavigationFailed(GetPath(request?.Url), errorResponse?.ReasonPhrase);
        }

        /// <summary>
        /// Handle the current navigation failure.
        /// </summary>
        /// <param name="description">The error description.</param>
        /// <param name="url">The target url.</param>
        protected virtual void OnNavigationFailed(string url, string description)
        {
            handler.OnNavigationFailed(url, description);
        }

        /// <summary>
        /// Never returns null: a null URI becomes an empty string, so the provider always receives
        /// a string URL.
        /// </summary>
        public string GetPath(Android.Net.Uri uri)
        {
            return uri?.ToString() ?? string.Empty;
        }
    }
}
