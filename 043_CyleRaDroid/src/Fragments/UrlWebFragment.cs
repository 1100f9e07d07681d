/*
 * Web view fragment for a configured Url that adds an optional titled toolbar, padding with
 * pull-to-refresh, and analytics. The view model is created once from Url and then reused. A
 * toolbar is shown only when Title has text, and its back arrow steps the web view back in its
 * history. On start the fragment refreshes the notification count and, outside the Main zone,
 * reports the screen view.
 */
using System;
using System.Globalization;
using Android.Views;
using Android.Widget;
using CyleRa.Business;
using CyleRa.Business.Features;
using CyleRa.Business.QuickLinks;
using CyleRa.Business.Url;
using CyleRa.Business.Util;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.Droid.Setup;
using AndroidX.AppCompat.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using CyleRa.Droid.QuickLinks;
using CyleRa.Droid.Util;
using CyleRa.Droid.Views;
using Android.Graphics;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace CyleRa.Droid.Fragments
{
    public class UrlWebFragment : QuickLinksWebViewFragment<UrlMessage>, IFeatureFragment, View.IOnClickListener
    {
        public GnFeatureZone Zone { get; set; }
        public string Url { get; set; }
        public string Title { get; set; }

        protected UrlWebViewModel UrlWebViewModel { get; set; }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            var rootView = base.OnCreateView(inflater, container, savedInstanceState);
            var toolbar = rootView.FindViewById<Toolbar>(Resource.Id.webview_custom_toolbar);
            SetupToolbar(toolbar);

            return rootView;
        }

        public override void OnStart()
        {
            base.OnStart();
            RefreshNotificationCount();

            if (Zone != GnFeatureZone.Main)
            {
                OnViewVisible();
            }
        }

        protected void SetupToolbar(Toolbar toolbar)
        {
            // With no title or no toolbar view, the toolbar keeps its layout state and no back
            // arrow is wired.
            if (string.IsNullOrWhiteSpace(Title) || toolbar == null)
            {
                return;
            }

            toolbar.Visibility = ViewStates.Visible;
            var titleView = toolbar.FindViewById<TextView>(Resource.Id.webview_custom_toolbar_title);
            // Title case uses the current culture, so "my tee times" shows as "My Tee Times".
            titleView.Text = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(Title);
            Util.ActivityUtil.SetToolbarColor(toolbar);
            toolbar.SetNavigationIcon(Resource.Drawable.backarrow);
            toolbar.SetNavigationOnClickListener(this);
        }

        public override void HandleError(string title, string message, string btnText, Action btnAction)
        {
        }

        public override void TryOpenNativeInnerWebview(string url) => UrlUtil.TryOpenNativeInnerWebview(Context, url);

        protected override void SetupWebview()
        {
            base.SetupWebview();

            // Padding depends on whether a title is set: no title gives top 0 and bottom 120,
            // while a title gives 168 and 300.
            var marginTop = string.IsNullOrWhiteSpace(Title) ? 0 : 168;
            var marginBottom = string.IsNullOrWhiteSpace(Title) ? 120 : 300;
            SwipeRefresh.SetPadding(0, marginTop, 0, marginBottom);
            SwipeRefresh.Enabled = true;
        }

        protected override QuickLinksWebViewModel<UrlMessage> CreateViewModel()
        {
            if (UrlWebViewModel == null)
            {
                // Url is passed only on first creation; later calls return the same view model.
                UrlWebViewModel = new UrlWebViewModel(this, Url);
            }

            return UrlWebViewModel;
        }

        protected virtual void OnViewVisible()
        {
            AppAnalytics.ReportWebUrlScreen();
        }

        protected void RefreshNotificationCount()
        {
            var notificationService = CyleRa.Business.Locator.Get<Cylera.Social.Services.INotificationService>();
            // If the locator returns no service, the refresh is skipped.
            notificationService?.RefreshCountIfNeeded();
        }

        public void OnClick(View v)
        {
            // Wired as the toolbar navigation listener, so the back arrow goes back in the web
            // view's history rather than leaving the fragment.
            WebView.GoBack();
        }
    }
}
