/*
 * Keeps the consent injection of its base and answers favicon requests from a bundled asset. It
 * forwards navigation start, finish, failure and approval to the Delegate of the hosting IWebView.
 * With no Delegate set, events are dropped and every navigation is allowed. The chrome client adds
 * nothing to the default.
 */
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Net;
using Android.Webkit;
using CyleRa.Business.Common.WebView;
using CyleRa.Business.Common.WebView.SolviTro;

namespace CyleRa.Droid.Common.WebView
{
    internal class WebViewCustomClient : SolviTroCustomClient
    {
        public override WebResourceResponse ShouldInterceptRequest(Android.Webkit.WebView view, IWebResourceRequest request)
        {
            // Matches "favicon.ico" anywhere in the full URL, ignoring case, and serves the asset
            // empty_favicon.ico with the image/png type.
            if (GetPath(request.Url).Contains("favicon.ico", System.StringComparison.OrdinalIgnoreCase))
            {
                return new WebResourceResponse("image/png", null, view.Context.Assets.Open("empty_favicon.ico"));
            }
            else
            {
                return base.ShouldInterceptRequest(view, request);
            }
        }
        public override void OnPageStarted(Android.Webkit.WebView view, string url, Bitmap favicon)
        {
            // The base runs first, so the consent script is evaluated before the delegate hears of
            // the navigation.
            base.OnPageStarted(view, url, favicon);
            (view as IWebView).Delegate?.DidStartNavigation(view);
        }

        public override void OnPageFinished(Android.Webkit.WebView view, string url)
        {
            base.OnPageFinished(view, url);
            (view as IWebView).Delegate?.DidFinishNavigation(view);
        }

        public override void OnReceivedError(Android.Webkit.WebView view, IWebResourceRequest request, WebResourceError error)
        {
            base.OnReceivedError(view, request, error);
            (view as IWebView).Delegate?.DidFailNavigation(view, new System.Exception(error?.Description));
        }

        public override void OnReceivedHttpError(Android.Webkit.WebView view, IWebResourceRequest request, WebResourceResponse errorResponse)
        {
            base.OnReceivedHttpError(view, request, errorResponse);
            (view as IWebView).Delegate?.DidFailNavigation(view, new System.Exception(errorResponse.ReasonPhrase));
        }

        public override bool ShouldOverrideUrlLoading(Android.Webkit.WebView view, IWebResourceRequest request)
        {
            // The delegate answers true to allow, but this method returns true to cancel, hence
            // the negation. An allowed URL, or a missing delegate, returns false and the web view
            // loads the page.
            bool result = (view as IWebView).Delegate?.ShouldStartNavigation(GetPath(request.Url)) ?? true;

            return !result;
        }

        public string GetPath(Uri uri)
        {
            return uri?.ToString() ?? string.Empty;
        }
    }

    internal class WebChromeCustomClient : WebChromeClient
    {
    }
}
