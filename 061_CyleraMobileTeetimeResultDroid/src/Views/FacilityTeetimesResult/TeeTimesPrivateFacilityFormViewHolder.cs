/*
 * Hosts a private course form in a WebView and filters its navigation. The holder configures the
 * WebView once. On each bind it hands the current WebFormOption to its
 * TeeTimesPrivateFacilityFormWebViewClient and loads either the option's inline HTML or its URL.
 * The client asks that option whether each URL may load, blocks or stops the URLs it rejects, and
 * reports page completion and load errors back to the option.
 */
using System;
using AndroidX.ConstraintLayout;
using AndroidX.RecyclerView.Widget;
using Cylera.Mobile.TeetimesResult.ViewModels.ViewModels.TeetimeDetails;
using Android.Webkit;
using Android.Views;
using Cylera.Mobile.Services.IoC;
using Cylera.Mobile.TeetimesResult.Models;
using Cylera.Mobile.TeetimesResult.Providers;

namespace Cylera.Mobile.TeetimeResult.Droid.Views.FacilityTeetimesResult
{
    public class TeeTimesPrivateFacilityFormViewHolder : AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder
    {
        protected bool isInitialized;

        protected WebView WebView => ItemView?.FindViewById<WebView>(Resource.Id.webView);

        protected TeeTimesPrivateFacilityFormWebViewClient WebViewClient { get; set; }

        public TeeTimesPrivateFacilityFormViewHolder(View itemView) : base(itemView)
        {
        }

        public virtual void SetUi(WebFormOption item)
        {
            // Initialize must run before Item is assigned, because WebViewClient stays null until
            // it is created there.
            if(!isInitialized)
            {
                Initialize();
                isInitialized = true;
            }

            WebViewClient.Item = item;
            if (item is PrivateCourseErrorWebFormOption formOption)
            {
                // Error options carry their own HTML, which is loaded as a UTF-8 string instead of
                // from a URL.
                WebView.LoadData(formOption.Html, "text/html; charset=utf-8", "UTF-8");
            }
            else
            {
                // A null option or a blank URL loads nothing and leaves the page the WebView
                // already shows.
                var url = string.IsNullOrWhiteSpace(item?.Url) ? null : item?.Url;
                if (url != null)
                {
                    WebView.LoadUrl(url);
                }
            }
            
        }

        protected virtual void Initialize()
        {
            WebView.Settings.JavaScriptEnabled = true;
            WebView.SetWebViewClient(WebViewClient = new TeeTimesPrivateFacilityFormWebViewClient());
            WebView.SetWebChromeClient(new WebChromeClient());
        }
    }

    public class TeeTimesPrivateFacilityFormWebViewClient : WebViewClient
    {
        public WebFormOption Item { get; set; }

        public override bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request)
        {
            // Returning true blocks the navigation. When there is no item, every URL is allowed.
            // The full URL is passed here, as in OnPageStarted.
            var shouldAllow = Item?.ShouldAllowUrlLoading(request.Url?.ToString()) ?? true;
            return !shouldAllow;
        }

        /// <summary>
        /// LoadUrl calls made by the app do not pass through ShouldOverrideUrlLoading, so this
        /// check stops rejected pages as they start.
        /// </summary>
        public override void OnPageStarted(WebView view, string url, Android.Graphics.Bitmap favicon)
        {
            var shouldAllow = Item?.ShouldAllowUrlLoading(url) ?? true;
            if (!shouldAllow)
            {
                view.StopLoading();
            }

            base.OnPageStarted(view, url, favicon);
        }

        public override void OnPageFinished(WebView view, string url)
        {
            base.OnPageFinished(view, url);
            // Ends the option's busy state once a page has loaded; Item must be set here, since it
            // is used without a null check.
            Item.IsBusy(false);
        }

        public override void OnReceivedError(WebView view, IWebResourceRequest request, WebResourceError error)
        {
            base.OnReceivedError(view, request, error);
            // The WebView error description is wrapped in an Exception and passed to the option.
            Item.OnError(new Exception(error?.Description));
        }
    }
}
