/*
 * Hosts the quick-links web view with a custom view model tied to TabId, and adds the SolviTro
 * script to every page load. Each OnStart refreshes the social notification count and, outside the
 * ActivityFeed zone, reports the home screen to analytics.
 */
using System.Collections.Generic;
using Android.Webkit;
using Android.OS;
using Android.Views;
using CyleRa.Business;
using CyleRa.Business.Features;
using CyleRa.Business.QuickLinks;
using CyleRa.Droid.QuickLinks;
using CyleRa.Droid.Util;
using CyleRa.ActivityFeed;
using Android.Content;
using Android.Views.Animations;
using CyleRa.Droid.Setup;
using AndroidX.Core.Widget;
using Android.App;

namespace CyleRa.Droid.Fragments
{
    public class QuickLinksFragment : QuickLinksWebViewFragment<QuickLinkMessage>, IFeatureFragment, IQuickLinksFragment
    {
        public GnFeatureZone Zone { get; set; }

        public int TabId { get; set; }

        protected double maxScrollingY = 0;

        /// <summary>
        /// TabId is read at the moment the view model is created, so it must already be set by
        /// then.
        /// </summary>
        protected override QuickLinksWebViewModel<QuickLinkMessage> CreateViewModel() => new CustomQuickLinksWebViewModel(this, this.TabId);

        protected override void SetupWebview()
        {
            base.SetupWebview();
            // Leaves 120 pixels of bottom padding under the refresh layout and turns
            // pull-to-refresh on.
            this.SwipeRefresh.SetPadding(0,0,0,120);
            this.SwipeRefresh.Enabled = true;
        }
        public override void OnStart()
        {
            base.OnStart();
            RefreshNotificationCount();

            // In the ActivityFeed zone the home-screen report is skipped.
            if (Zone != GnFeatureZone.ActivityFeed)
            {
                OnViewVisible();
            }
        }

        public override void LoadUrl(string url, bool clearCache, IList<string> scripts)
        {
            // The SolviTro script is added to the list before every page load.
            FragmentUtil.AddSolviTroScript(scripts);
            base.LoadUrl(url, clearCache, scripts);
        }

        protected virtual void OnViewVisible()
        {
            AppAnalytics.ReportHomeScreen();
        }

        public override void TryOpenNativeInnerWebview(string url) => CyleRa.Droid.Util.UrlUtil.TryOpenNativeInnerWebview(this.Context, url);

        protected void RefreshNotificationCount()
        {
            var service = Locator.Get<Cylera.Social.Services.INotificationService>();
            // Does nothing when no notification service is registered.
            if (service == null) return;

            service.RefreshCountIfNeeded();
        }
    }
}
