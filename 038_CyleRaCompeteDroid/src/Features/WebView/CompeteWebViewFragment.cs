using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using CyleRa.Compete.Base.ViewManagers;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.DeepLinking.Interfaces;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Fragments;
using CyleRa.Compete.WebView.Managers;
using CyleRa.Droid.Common.WebView;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace CyleRa.Compete.Droid.Features.WebView
{
    /// <summary>
    /// Hosts a web page (CompeteWebViewFragment); the intent's extras become the fragment's arguments.
    /// </summary>
    [Activity]
    public class CompeteWebViewActivity : FragmentHostActivity
    {
        protected override Fragment CreateFragment() => new CompeteWebViewFragment();
    }

    /// <summary>
    /// Shows a web page in the app under the given title.
    /// </summary>
    public class CompeteWebViewFragment : BaseXFragment, IWebViewViewManager, IProgressViewManager
    {
        protected const string TitleKey = "Title";
        protected const string UrlKey = "Url";

        protected CompeteWebView WebView { get; set; }
        protected DroidWebViewViewModel ViewModel { get; set; }

        public static void Show(Context context, string title, string url)
        {
            var intent = new Intent(context, typeof(CompeteWebViewActivity));
            intent.PutExtra(TitleKey, title);
            intent.PutExtra(UrlKey, url);
            context.StartActivity(intent);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            WebView = new CompeteWebView(Context);
            WebView.Initialize();
            ViewModel = new DroidWebViewViewModel(this, CreateWebViewManager());
            if (Activity != null)
                Activity.Title = Arguments?.GetString(TitleKey);
            ViewModel.LoadUrlAsyc(Arguments?.GetString(UrlKey));
            return WebView;
        }

        /// <summary>
        /// Links the deep-link service knows open in the app.
        /// </summary>
        protected virtual WebViewManager CreateWebViewManager()
        {
            return new CompeteWebViewManager(WebView, Locator.Get<IDeepLinkService>());
        }

        public void IsBusy(bool isBusy)
        {
            IsBusySpinnerXDialogFragment.IsBusy(Activity, isBusy);
        }

        protected override void Dispose(bool disposing)
        {
            ViewModel?.Dispose();
            base.Dispose(disposing);
        }
    }
}
