using System;
using Android.Content;
using Android.OS;
using Android.Graphics;
using Android.Util;
using Android.Webkit;
using CyleRa.Compete.WebView.Interfaces;

namespace CyleRa.Droid.Common.WebView
{
    public class CompeteWebView : Android.Webkit.WebView, Compete.WebView.Interfaces.IWebView
    {
        public CompeteWebView(Context context) : base(context)
        {
        }

        public CompeteWebView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public virtual void Initialize()
        {
            SetWebViewClient(new WebViewCustomClient());
            SetWebChromeClient(new WebChromeCustomClient());
            Settings.JavaScriptEnabled = true;
            Settings.MixedContentMode = MixedContentHandling.CompatibilityMode;
            Settings.BuiltInZoomControls = false;
            Settings.LoadsImagesAutomatically = true;
            Settings.AllowContentAccess = true;
            Settings.AllowFileAccess = true;
            try
            {
                if ((int)Build.VERSION.SdkInt >= 16)
                {
                    Settings.AllowUniversalAccessFromFileURLs = false;
                    Settings.AllowFileAccessFromFileURLs = false;
                }

                if ((int)Build.VERSION.SdkInt >= 17)
                    Settings.MediaPlaybackRequiresUserGesture = false;

#if DEBUG
                if ((int)Build.VERSION.SdkInt >= 19)
                    SetWebContentsDebuggingEnabled(true);
#endif

            }
            catch
            {
                // ignored
            }
        }

        public override void ClearCache(bool includeDiskFiles)
        {
            try
            {
                Context.DeleteDatabase("webviewCache.db");
                Context.DeleteDatabase("webview.db");
                ClearHistory();
                ClearFormData();
            }
            catch
            {
                // ignored
            }

            base.ClearCache(includeDiskFiles);
        }

        public IWebViewDelegate Delegate { get; set; }
        public string CurrentUrl => Url;

        public virtual void LoadUrlRequest(string url, bool clearCache)
        {
            ClearCache(clearCache);
            LoadUrl(url);
        }

        public virtual void ReloadContent()
        {
            Reload();
        }

        public class WebViewCustomClient : WebViewClient
        {
            public override WebResourceResponse ShouldInterceptRequest(Android.Webkit.WebView view, IWebResourceRequest request)
            {
                // Serve an empty favicon instead of requesting it
                if (GetPath(request.Url).Contains("favicon.ico", StringComparison.OrdinalIgnoreCase))
                {
                    return new WebResourceResponse("image/png", null, view.Context.Assets.Open("empty_favicon.ico"));
                }

                return base.ShouldInterceptRequest(view, request);
            }

            public override void OnPageStarted(Android.Webkit.WebView view, string url, Bitmap favicon)
            {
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
                (view as IWebView).Delegate?.DidFailNavigation(view, new Exception(error?.Description));
            }

            public override void OnReceivedHttpError(Android.Webkit.WebView view, IWebResourceRequest request, WebResourceResponse errorResponse)
            {
                base.OnReceivedHttpError(view, request, errorResponse);
                (view as IWebView).Delegate?.DidFailNavigation(view, new Exception(errorResponse.ReasonPhrase));
            }

            public override bool ShouldOverrideUrlLoading(Android.Webkit.WebView view, IWebResourceRequest request)
            {
                bool delegateResult = (view as IWebView).Delegate?.ShouldStartNavigation(GetPath(request.Url)) ?? true;
                bool result = !delegateResult;

                return result;
            }

            public string GetPath(Android.Net.Uri uri)
            {
                return uri?.ToString() ?? string.Empty;
            }
        }

        class

            WebChromeCustomClient : WebChromeClient
        {
        }
    }
}
