/*
 * Shows a quick link ad in a web view with pull-to-refresh and overscroll turned off. A horizontal
 * finger movement on the ad stops the parent from taking the touch. Pages load with an extra
 * script added, and the view model is an ad view model for the chosen QuickLinkLocation.
 */
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Webkit;
using AndroidX.Fragment.App;
using CyleRa.Business.QuickLinks;
using CyleRa.Droid.Setup;
using CyleRa.Droid.Util;

namespace CyleRa.Droid.QuickLinks
{
    public class AdFragment : QuickLinksWebViewFragment<QuickLinkMessage>
    {
        protected float motionEventX;
        protected float motionEventY;

        public QuickLinkLocations QuickLinkLocation { get; set; }

        public static AdFragment NewInstance(Context context) =>
            Fragment.Instantiate(context, typeof(AdFragment).GetClassName(), null) as AdFragment;

        public override void TryOpenNativeInnerWebview(string url) => UrlUtil.TryOpenNativeInnerWebview(Context, url);

        protected override void SetupWebview()
        {
            base.SetupWebview();
            SwipeRefresh.Enabled = false;
            WebView.OverScrollMode = OverScrollMode.Never;

            WebView.Touch += (s, e) =>
            {
                var ev = e.Event;
                // For example, if RawX moved from 100 to 120, the parent is told not to intercept.
                // If only RawY changed, interception is allowed, so a vertical drag can still
                // reach the parent.
                var shouldDisallowIntercept = ev.RawX != motionEventX;
                WebView.Parent.RequestDisallowInterceptTouchEvent(shouldDisallowIntercept);

                motionEventX = ev.RawX;
                motionEventY = ev.RawY;
                // Leaving the event unhandled lets the web view still process the touch itself.
                e.Handled = false;
            };
        }
        public override void LoadUrl(string url, bool clearCache, IList<string> scripts)
        {
            // The script list goes to FragmentUtil before the base load runs with that same list.
            FragmentUtil.AddSolviTroScript(scripts);
            base.LoadUrl(url, clearCache, scripts);
        }

        /// <summary>
        /// QuickLinkLocation is read when the view model is created, so it must be set before that
        /// point.
        /// </summary>
        protected override QuickLinksWebViewModel<QuickLinkMessage> CreateViewModel() =>
            new CustomQuickLinksAdViewModel(this, QuickLinkLocation);
    }
}
