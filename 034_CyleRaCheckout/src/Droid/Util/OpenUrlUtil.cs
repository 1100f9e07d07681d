using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Webkit;
using AndroidX.AppCompat.App;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace CyleRa.Checkout.Droid.Util
{
    /// <summary>
    /// Opens links: OpenUrl hands the link to the device's browser (a failure goes to the error
    /// action); OpenInnerWebView shows the page inside the app under the given title.
    /// </summary>
    public static class OpenUrlUtil
    {
        public static Action<Fragment, string, Action<Exception>> OpenUrl = (fragment, url, onError) =>
        {
            try
            {
                fragment.StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse(url)));
            }
            catch (Exception e)
            {
                onError?.Invoke(e);
            }
        };

        public static void OpenInnerWebView(Context context, string url, string title = null)
        {
            var intent = new Intent(context, typeof(InnerWebViewActivity));
            intent.PutExtra(InnerWebViewActivity.UrlKey, url);
            intent.PutExtra(InnerWebViewActivity.TitleKey, title);
            context.StartActivity(intent);
        }
    }

    /// <summary>
    /// A page shown in a web view inside the app, its title in the action bar.
    /// </summary>
    [Activity]
    public class InnerWebViewActivity : AppCompatActivity
    {
        public const string UrlKey = "InnerWebViewUrl";
        public const string TitleKey = "InnerWebViewTitle";

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            var webView = new WebView(this);
            SetContentView(webView);
            if (SupportActionBar != null)
            {
                SupportActionBar.Title = Intent.GetStringExtra(TitleKey);
            }

            webView.LoadUrl(Intent.GetStringExtra(UrlKey));
        }
    }
}
