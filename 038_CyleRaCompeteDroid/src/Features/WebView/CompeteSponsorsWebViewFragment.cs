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
    public class CompeteSponsorsWebViewFragment : BaseXFragment, IWebViewViewManager, IProgressViewManager
    {
        private const string TitleKey = "Title";
        private const string UrlKey = "Url";

        protected CompeteWebView WebView { get; set; }
        protected DroidWebViewViewModel ViewModel { get; set; }

        public static void Show(Context context, string title, string url)
        {
            var intent = new Intent(context, typeof(CompeteSponsorsWebViewActivity));
            intent.PutExtra(TitleKey, title);
            intent.PutExtra(UrlKey, url);
            context.StartActivity(intent);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            WebView = new CompeteWebView(Context);
            WebView.Initialize();
            ViewModel = new DroidWebViewViewModel(this, new CompeteSponsorsWebViewManager(WebView, Locator.Get<IDeepLinkService>()));
            if (Activity != null)
                Activity.Title = Arguments?.GetString(TitleKey);
            ViewModel.LoadUrlAsyc(Arguments?.GetString(UrlKey));
            return WebView;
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
