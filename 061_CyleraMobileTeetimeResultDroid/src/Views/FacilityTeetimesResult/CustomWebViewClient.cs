/*
 * Passes WebView load errors from Android's callback to subscribers of an Error event, after the
 * base handling runs.
 */
using System;
using Android.Webkit;

namespace Cylera.Mobile.TeetimeResult.Droid.Views.FacilityTeetimesResult
{
    public class CustomWebViewClient : WebViewClient
    {
        public event EventHandler<CustomWebViewErrorEventArgs> Error;

        public override void OnReceivedError(WebView view, IWebResourceRequest request, WebResourceError error)
        {
            base.OnReceivedError(view, request, error);
            // The sender is the WebView, not this client, and nothing is raised when no handler is
            // subscribed.
            Error?.Invoke(view, new CustomWebViewErrorEventArgs(view, request, error));
        }
    }
}
