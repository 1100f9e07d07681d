/*
 * Bridges Android WebView page events to a provider interface and exposes an object that page
 * JavaScript can call. The client runs a stored list of scripts each time a page starts loading.
 * It then reports the start, the finish and any main-frame failure to the provider passed to its
 * constructor, and it drops errors from subresources. SetInitialScripts should be called before
 * navigation so the scripts are ready when a page begins.
 */
using Android.Graphics;
using Android.Webkit;
using System;
using System.Collections.Generic;
using Android;
using Android.OS;
using Android.Net;
using AUri = Android.Net.Uri;
using System.Diagnostics;

namespace CyleRa.Mobile.QuickLinks.Droid
{
    public interface IQuickLinksWebViewClientProvider
    {
        void OnNavigationStarted(string url);
        void OnNavigationEnded();
        void OnNavigationFailed(string url, string description);
    }

    public class QuickLinksWebViewClient : WebViewClient
    {
        protected IQuickLinksWebViewClientProvider handler;
        /// <summary>
        /// The scripts run on every page start, in list order. The field is null until set and
        /// becomes an empty list the first time a page starts.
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

        public override void OnPageStarted(WebView view, string url, Bitmap favicon)
        {
            Debug.WriteLine("OnPageStarted");

            initialScripts = initialScripts ?? new List<string>();
            foreach (var script in initialScripts)
            {
                view.EvaluateJavascript(script, null);
            }
            handler.OnNavigationStarted(url);
        }

        public override void OnPageFinished(WebView view, string url)
        {
            Debug.WriteLine("OnPageFinished");
            handler.OnNavigationEnded();
        }

        public override void OnReceivedError(WebView view, IWebResourceRequest request, WebResourceError error)
        {
            Debug.WriteLine("OnReceivedError");
            // A null request makes this comparison false, so the error is still reported as a
            // main-frame failure.
            if (request?.IsForMainFrame == false)
            {
                return;
            }
            string errorDescription = null;
            // The description is read only on API 23 and later; earlier versions pass a null
            // description on to the provider.
            if ((int)Android.OS.Build.VERSION.SdkInt >= 23)
            {
                errorDescription = error?.Description;
            }
            OnNavigationFailed(GetPath(request?.Url), errorDescription);
        }

        public override void OnReceivedHttpError(WebView view, IWebResourceRequest request, WebResourceResponse errorResponse)
        {
            Debug.WriteLine("OnReceivedHttpError");
            // HTTP errors are reported here for any request, including subresources, just like
            // network errors above, so only main-frame errors count as a failed navigation.
            if (request?.IsForMainFrame == false)
            {
                return;
            }
            OnNavigationFailed(GetPath(request?.Url), errorResponse?.ReasonPhrase);
        }

        protected virtual void OnNavigationFailed(string url, string description)
        {
            handler.OnNavigationFailed(url, description);
        }

        /// <summary>
        /// Returns an empty string rather than null when the request or its URL is missing.
        /// </summary>
        public string GetPath(AUri uri)
        {
            return uri?.ToString() ?? string.Empty;
        }
    }

    public class JavascriptObj : Java.Lang.Object
    {
        public Action<string> OnPostMessageAction { protected get; set; }

        /// <summary>
        /// The attribute makes PostMessage callable from page JavaScript under the name the object
        /// is registered with. Calls made while no action is set are ignored.
        /// </summary>
        [Android.Webkit.JavascriptInterface, Java.Interop.Export]
        public virtual void PostMessage(string message)
        {
            OnPostMessageAction?.Invoke(message);
        }
    }
}
