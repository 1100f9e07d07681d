/*
 * Shows the rewards gauge page in a quick-links web view fragment, using a rewards view model,
 * with pull-to-refresh and overscroll turned off. A touch handler keeps the raw coordinates of the
 * last event and compares each new one against them to decide whether the parent may steal the
 * gesture.
 */
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Webkit;
using AndroidX.Fragment.App;
using CyleRa.Business.QuickLinks;
using CyleRa.Droid.QuickLinks;
using CyleRa.Droid.Setup;
using CyleRa.Droid.Util;

namespace CyleRa.Droid.Rewards.Fragments
{
    public class RewardsGaugeWebViewFragment : QuickLinksWebViewFragment<QuickLinkMessage>
    {
        /// <summary>
        /// Raw X of the previous touch event. It starts at 0, so the first touch counts as
        /// horizontal unless it lands at X = 0.
        /// </summary>
        protected float motionEventX;

        protected float motionEventY;

        protected override QuickLinksWebViewModel<QuickLinkMessage> CreateViewModel(){
            return new CustomQuickLinksRewardsViewModel(this);
        }

        public static Fragment NewInstance(Context context)
        {
            return Instantiate(context, typeof(RewardsGaugeWebViewFragment).GetClassName(), null);
        }
        
        public override void TryOpenNativeInnerWebview(string url) => UrlUtil.TryOpenNativeInnerWebview(Context, url);
        
        protected override void SetupWebview()
        {
            base.SetupWebview();
            SwipeRefresh.Enabled = false;
            WebView.OverScrollMode = OverScrollMode.Never;
            WebView.Touch += (s, e) => {
                var ev = e.Event;
                var preventSwipeIfScrollingHorizon = false;
                // Any change in X counts as horizontal, even during a mostly vertical drag. For
                // example, 100 followed by 101 blocks the parent.
                if (ev.RawX != this.motionEventX) {
                    //user is scrolling horizon, don't pass swipe event to viewpager please
                    preventSwipeIfScrollingHorizon = true;
                }
                WebView.Parent.RequestDisallowInterceptTouchEvent(preventSwipeIfScrollingHorizon);                
                this.motionEventX = ev.RawX;
                this.motionEventY = ev.RawY;
                // Leaving the event unhandled lets the WebView still scroll and click.
                e.Handled = false;
            };
        }
        
        public override void LoadUrl(string url, bool clearCache, IList<string> scripts)
        {
            // This runs before base.LoadUrl so anything it adds to scripts is part of the load.
            scripts.AddSolviTroScript();
            base.LoadUrl(url, clearCache, scripts);
        }
    }
}
