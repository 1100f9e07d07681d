using Android.App;
using Android.Content;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.DeepLinking.Interfaces;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.WebView.Managers;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace CyleRa.Compete.Droid.Features.WebView
{
    /// <summary>
    /// Hosts the sponsor page (CompeteSponsorsWebViewFragment); the intent's extras become the fragment's arguments.
    /// </summary>
    [Activity]
    public class CompeteSponsorsWebViewActivity : FragmentHostActivity
    {
        protected override Fragment CreateFragment() => new CompeteSponsorsWebViewFragment();
    }

    /// <summary>
    /// Shows a sponsor's page in the app; links the deep-link service knows open in the app instead.
    /// </summary>
    public class CompeteSponsorsWebViewFragment : CompeteWebViewFragment
    {
        public static new void Show(Context context, string title, string url)
        {
            var intent = new Intent(context, typeof(CompeteSponsorsWebViewActivity));
            intent.PutExtra(TitleKey, title);
            intent.PutExtra(UrlKey, url);
            context.StartActivity(intent);
        }

        protected override WebViewManager CreateWebViewManager()
        {
            return new CompeteSponsorsWebViewManager(WebView, Locator.Get<IDeepLinkService>());
        }
    }
}
