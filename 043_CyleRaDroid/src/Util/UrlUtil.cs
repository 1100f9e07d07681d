using Android.Content;
using CyleRa.Checkout.Droid.Util;
using CyleRa.Droid.Base;

namespace CyleRa.Droid.Util
{
    /// <summary>
    /// Opens a page inside the app, in the checkout library's web view screen.
    /// </summary>
    public static class UrlUtil
    {
        /// <summary>
        /// Does nothing when the context is null or the URL is blank.
        /// </summary>
        public static void TryOpenNativeInnerWebview(Context context, string url)
        {
            if (context != null && !string.IsNullOrWhiteSpace(url))
            {
                OpenUrlUtil.OpenInnerWebView(context, url);
            }
        }

        public static void OpenInnerWebView(BaseActivity activity, string url, string title)
        {
            OpenUrlUtil.OpenInnerWebView(activity, url, title);
        }
    }
}
