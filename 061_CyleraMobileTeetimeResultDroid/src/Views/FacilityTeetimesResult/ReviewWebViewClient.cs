/*
 * WebViewClient for the write-review page. It injects every script from the ReviewWebRequest
 * whenever the web view reports a resource request, and it clears the view manager's busy state
 * once the page finishes or fails. CustomWebViewErrorEventArgs bundles the three arguments of a
 * web view error into one event argument.
 */
using Android.Webkit;
using Android.App;
using Cylera.Mobile.TeetimesResult.ViewModels.ViewModels.WriteReviews;
using System;
using Android.Views;
using Android.Widget;

namespace Cylera.Mobile.TeetimeResult.Droid.Views.FacilityTeetimesResult
{
    public class ReviewWebViewClient : WebViewClient
    {
        ReviewWebRequest webRequest;
        Activity parent;
        IWriteReviewsViewManager viewManager;

        public ReviewWebViewClient(ReviewWebRequest request, Activity parent, IWriteReviewsViewManager viewManager)
        {
            this.webRequest = request;
            this.parent = parent;
            this.viewManager = viewManager;
        }

        public override WebResourceResponse ShouldInterceptRequest(WebView view, IWebResourceRequest request)
        {
            // This runs for each resource the page requests, so the scripts are queued again for
            // every load, not once per page.
            RunScript(view);
            return base.ShouldInterceptRequest(view, request);
        }
        
        public override void OnPageFinished(WebView view, string url)
        {
            base.OnPageFinished(view, url);
            viewManager.IsBusy(false);
        }
        
        public override void OnReceivedError(WebView view, IWebResourceRequest request, WebResourceError error)
        {
            base.OnReceivedError(view, request, error);
            viewManager.IsBusy(false);
        }

        public void RunScript(WebView view)
        {
            if (webRequest?.Scripts?.Count > 0)
            {
                foreach (var script in webRequest.Scripts)
                {
                    // ShouldInterceptRequest is called off the UI thread, and EvaluateJavascript
                    // must run on that thread, so each script is posted to the activity's UI
                    // thread.
                    parent.RunOnUiThread(() => {
                        view.EvaluateJavascript(script, null);
                    });
                }
            }
        }
    }

    public class CustomWebViewErrorEventArgs : EventArgs
    {
        WebView view;
        IWebResourceRequest request;
        WebResourceError error;
        public CustomWebViewErrorEventArgs(WebView view, IWebResourceRequest request, WebResourceError error)
        {
            this.view = view;
            this.request = request;
            this.error = error;
        }
    }
}
