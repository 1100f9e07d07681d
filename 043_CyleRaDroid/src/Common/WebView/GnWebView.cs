using System;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Webkit;
using CyleRa.Business.Common.WebView;

namespace CyleRa.Droid.Common.WebView
{
    public class GnWebView : Android.Webkit.WebView, IWebView
    {
        #region Constructors
        public GnWebView(Context context) : base(context)
        {
        }

        public GnWebView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
        #endregion

        #region Initializing
        public virtual void Initialize()
        {
            SetWebViewClient(new WebViewCustomClient());
            SetWebChromeClient(new WebChromeCustomClient());

            Settings.JavaScriptEnabled = true;
            Settings.MixedContentMode = MixedContentHandling.CompatibilityMode;
            Settings.BuiltInZoomControls = false;
            Settings.LoadsImagesAutomatically = true;

            Settings.AllowContentAccess = true;
            Settings.AllowFileAccess = false;

            try
            {
                if (Build.VERSION.SdkInt >= BuildVersionCodes.JellyBean)
                {
                    Settings.AllowUniversalAccessFromFileURLs = false;
                    Settings.AllowFileAccessFromFileURLs = false;
                }

                if (Build.VERSION.SdkInt >= BuildVersionCodes.JellyBeanMr1)
                {
                    Settings.MediaPlaybackRequiresUserGesture = false;
                }

#if DEBUG
                if (Build.VERSION.SdkInt >= BuildVersionCodes.Kitkat)
                {
                    SetWebContentsDebuggingEnabled(true);
                }
#endif
            }
            catch
            {
            }
        }
        #endregion

        #region ClearCache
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
            }

            base.ClearCache(includeDiskFiles);
        }
        #endregion

        #region IWebView
        
        public IWebViewDelegate Delegate { get; set; }
        
        public string CurrentUrl => Url;

        public virtual void LoadUrlRequest(string url, bool clearCache)
        {
            if(clearCache)
            {
                ClearCache(true);
            }

            LoadUrl(url);
        }

        public virtual void DisplayHTMLPage(string html, string baseUrl)
        {
            RunOnUiThread(() => { LoadDataWithBaseURL(baseUrl, html, "text/html", "UTF-8", null); });
        }

        public virtual void ReloadContent()
        {
            Reload();
        }

        public virtual void RunOnUiThread(Action action)
        {
            (Context as global::Android.App.Activity).RunOnUiThread(action);
        }
        #endregion
    }
}
