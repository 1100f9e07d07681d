/*
 * Shows a promotion web page with a toolbar title and an optional primary action button, all taken
 * from PromoQuery, which the hosting activity sets before the view exists. OnViewCreated wires up
 * the toolbar, a swipe-refresh layout used only as a loading indicator, the WebView and the
 * button, and OnResume then loads the content URL. The nested WebClient reports page start and
 * finish back through IWebViewLoadingHandler, which toggles the indicator and resets
 * IsContentLoaded. Pressing the button finishes the activity and then passes the action URL to the
 * deep-link service.
 */
using System;

using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;

using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using AndroidX.Fragment.App;

using CyleRa.Business;
using CyleRa.Business.Services.DeepLinks;
using CyleRa.Business.Util;
using CyleRa.Droid.Common.WebView;
using CyleRa.Mobile.AppStyle.Droid;
using CyleRa.Mobile.Util.UriQuery.Model;

namespace CyleRa.Droid.PromotionView
{
    public class PromotionViewFragment : Fragment, IWebViewLoadingHandler
    {
        public PromoQuery PromoQuery { get; set; }
        /// <summary>
        /// LoadContentUrl loads only while this is false. DidLoadContent sets it back to false
        /// after each finished page.
        /// </summary>
        public bool IsContentLoaded { get; protected set; }

        protected AndroidX.SwipeRefreshLayout.Widget.SwipeRefreshLayout SwipeRefresh { get; set; }
        protected WebView WebView { get; set; }
        protected Android.Widget.Button PrimaryActionButton { get; set; }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_promotional_view, container, false);
            return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            var toolbar = view.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);

            // Toolbar setup is skipped when the host is not an AppCompatActivity. A null query
            // leaves the title empty.
            if (Activity is AppCompatActivity appCompatActivity)
            {
                appCompatActivity.SetSupportActionBar(toolbar);
                appCompatActivity.SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                appCompatActivity.SupportActionBar.SetDisplayShowHomeEnabled(true);
                appCompatActivity.SupportActionBar.SetHomeButtonEnabled(true);
                appCompatActivity.SupportActionBar.Title = PromoQuery?.PageTitle;
            }

            SwipeRefresh = view.FindViewById<AndroidX.SwipeRefreshLayout.Widget.SwipeRefreshLayout>(Resource.Id.swipe_refresh_layout);
            // Pull-to-refresh is turned off for the user, but Refreshing is still driven by page
            // events to show the spinner.
            SwipeRefresh.Enabled = false;
            SwipeRefreshUtil.SetSwipeRefreshColors(SwipeRefresh);

            WebView = view.FindViewById<WebView>(Resource.Id.promotional_webview);
            WebView.Settings.JavaScriptEnabled = true;
            // JavaScript runs in the page, and HTTP subresources inside an HTTPS page are blocked.
            WebView.Settings.MixedContentMode = MixedContentHandling.NeverAllow;
            WebView.SetWebViewClient(new WebClient(this));

            PrimaryActionButton = view.FindViewById<Android.Widget.Button>(Resource.Id.primaryActionButton);
            PrimaryActionButton.Click += (sender, e) => OnPrimaryAction();
            PrimaryActionButton.Text = PromoQuery?.PrimaryActionTitle;

            // The button is removed from the layout (Gone, not just hidden) when PromotionalUtil
            // reports the action invalid.
            if (PromotionalUtil.IsPrimaryActionInvalid(PromoQuery))
            {
                PrimaryActionButton.Visibility = ViewStates.Gone;
            }
        }

        public override void OnResume()
        {
            base.OnResume();

            // Runs on every resume, so returning to the fragment loads the page again unless
            // IsContentLoaded is true.
            LoadContentUrl();
        }

        protected virtual void LoadContentUrl()
        {
            if (!IsContentLoaded)
            {
                // A null query or content URL throws here, outside the try block, so the exception
                // leaves OnResume. A blank URL skips loading, and exceptions from LoadUrl are
                // caught and ignored.
                var contentUrl = PromoQuery?.ContentUrl ?? throw new ArgumentNullException(nameof(PromoQuery.ContentUrl));
                try
                {
                    if (string.IsNullOrWhiteSpace(contentUrl))
                    {
                        return;
                    }
                    WebView?.LoadUrl(contentUrl);
                }
                catch (Exception)
                {
                }
            }
        }

        protected virtual void OpenPrimaryActionUrl()
        {
            // Nothing happens when the URL is blank or no IDeepLinkService is registered. The
            // result of TryOpenDeepLink is not used.
            if (!string.IsNullOrWhiteSpace(PromoQuery?.PrimaryActionUrl))
            {
                var deepLinkService = Locator.Get<IDeepLinkService>();
                if (deepLinkService == null)
                {
                    return;
                }
                deepLinkService.TryOpenDeepLink(PromoQuery?.PrimaryActionUrl, out var _);
            }
        }

        protected virtual void OnPrimaryAction()
        {
            // The activity is finished first, so the promotion screen is already closing when the
            // deep link opens its target.
            Activity?.Finish();
            OpenPrimaryActionUrl();
        }

        #region IWebViewLoadingHandler

        public virtual void IsLoadingContent(bool isLoading)
        {
            // Depends on SwipeRefresh having been set in OnViewCreated, which runs before the load
            // started in OnResume can raise page events.
            SwipeRefresh.Refreshing = isLoading;
        }

        public virtual void DidLoadContent()
        {
            // Reset flag so returning to the fragment allows content loading.
            IsContentLoaded = false;
        }

        #endregion IWebViewLoadingHandler

        /// <summary>
        /// Forwards page start and finish to the handler after the base client has handled them. A
        /// null handler is tolerated.
        /// </summary>
        public class WebClient : SolviTroCustomClient
        {
            private readonly IWebViewLoadingHandler handler;

            public WebClient(IWebViewLoadingHandler handler)
            {
                this.handler = handler;
            }

            public override void OnPageStarted(WebView view, string url, Android.Graphics.Bitmap favicon)
            {
                base.OnPageStarted(view, url, favicon);
                handler?.IsLoadingContent(true);
            }

            public override void OnPageFinished(WebView view, string url)
            {
                base.OnPageFinished(view, url);
                handler?.IsLoadingContent(false);
                handler?.DidLoadContent();
            }
        }
    }
}
