/*
 * Portrait activity that shows a web page full screen with a small, half-transparent close button
 * on top. OnCreate builds the layout in code: a FrameLayout holds the WebView, which loads the URL
 * from QuasaVexOverlayResource, and a floating button that finishes the activity. The first touch
 * on the page reports a sponsor click through QuasaVexSponsorAnalyticsUtil, and the touch listener
 * is then removed, so each instance reports at most one click.
 */
using System;

using Android.App;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using CyleRa.Business.Services.QuasaVexOverlay;
using Android.Content.Res;
using Android.Webkit;
using Android.Support.Design.Widget;
using Android.OS;
using Android.Content.PM;
using Android.Gms.Tagmanager;
using Android.Support.V7.App;
using CyleRa.Business.Util;
using Cylera.Mobile.TeetimeResult.Droid.Views.Utils;

namespace CyleRa.Droid.QuasaVexOverlay
{
    [Activity(Label = "QuasaVexOverlayActivity", ScreenOrientation = ScreenOrientation.Portrait)]
    public class QuasaVexOverlayActivity : AppCompatActivity, View.IOnTouchListener
    {
        WebView WebView { get; set; }

        FloatingActionButton closeButton { get; set; }
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // A FrameLayout stacks its children, so the close button, added after the WebView, is
            // drawn over the page.
            var container = new FrameLayout(this);
            container.SetBackgroundColor(new Color(GetColor(Resource.Color.light_grey_blue)));
            SetContentView(container);

            //Put webview
            WebView = new WebView(this);
            WebView.SetBackgroundResource(Resource.Color.light_grey_blue);
            // JavaScript is enabled and mixed content is blocked for the sponsor page.
            WebView.Settings.JavaScriptEnabled = true;
            WebView.Settings.MixedContentMode = MixedContentHandling.NeverAllow;
            WebView.SetOnTouchListener(this);
            var lp = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            container.AddView(WebView, lp);

            WebView.LoadUrl(QuasaVexOverlayResource.QuasaVexUrl);

            //Put close button
            closeButton = new FloatingActionButton(this);
            var closeLp = new LinearLayout.LayoutParams(
                ViewGroup.LayoutParams.WrapContent,
                ViewGroup.LayoutParams.WrapContent);
            // 10 dp converted to pixels for the current screen density.
            var margin = UiUtils.DipToPx(this, 10);
            closeLp.SetMargins(margin, margin, margin, margin);
            closeButton.SetBackgroundColor(new Color(GetColor(Resource.Color.light_grey_blue)));
            closeButton.SetImageResource(Resource.Drawable.close);
            closeButton.Click += delegate
            {
                Console.WriteLine("tapped");
                Finish();
            };
            closeButton.Alpha = 0.5f;
            // Tints the button black in every state listed by GetCustomColor.
            var tint = GetCustomColor(global::Android.Resource.Color.Black);

            closeButton.BackgroundTintList = tint;
            closeButton.Size = FloatingActionButton.SizeMini;
            container.AddView(closeButton, closeLp);
        }
       
        /// <summary>
        /// Builds a ColorStateList in which the enabled, disabled, unchecked and pressed state sets
        /// all map to the same resolved color, so the tint does not change as the view changes
        /// state.
        /// </summary>
        protected virtual ColorStateList GetCustomColor(int colorRes)
        {
            int[][] states = new int[][] {
                new int[] { global::Android.Resource.Attribute.StateEnabled},    // enabled
                new int[] {-global::Android.Resource.Attribute.StateEnabled},    // disabled
                new int[] {-global::Android.Resource.Attribute.StateChecked},    // unchecked
                new int[] {global::Android.Resource.Attribute.StatePressed }     // pressed

            };

            Color col = new Color(GetColor(colorRes));
            var color = (int)col;
            int[] colors = new int[] {  color,
                                        color,
                                        color,
                                        color};

            return new ColorStateList(states, colors);
        }

        /// <summary>
        /// Returns false so the touch is not consumed and the WebView still scrolls and handles
        /// taps as usual.
        /// </summary>
        public bool OnTouch(View v, MotionEvent e)
        {
            QuasaVexSponsorAnalyticsUtil.OnSponsorClick();
            // Clearing the listener stops later touches from reaching this method.
            WebView?.SetOnTouchListener(null);
            return false;
        }
    }
}
