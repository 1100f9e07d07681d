/*
 * Full-screen host for LinkedHandicapHomeFragment. Show starts it from any context. OnCreate sets
 * a container layout, colors the status bar, then places a new fragment in frag_container, passing
 * along the launching intent's extras. The same dark blue hex is used for the status bar and for
 * the view background painted in OnApplyWindowInsets.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.CoordinatorLayout.Widget;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Features.Settings;
using CyleRa.Compete.Util;
using CyleRa.Compete.Droid.Util;
using Uri = Android.Net.Uri;
using Java.Lang;
using CyleRa.Compete.Droid.Fragments;
using Splat;
using Exception = System.Exception;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace CyleRa.Compete.Droid.Features.HandicapLinking
{
    [Activity(Label = "LinkedHandicapHomeActivity", Theme = "@style/GolfIDAuthTheme")]
    public class LinkedHandicapHomeActivity : BaseXActivity, View.IOnApplyWindowInsetsListener
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_frag_container);
            SetStatusBarColor();

            // If the fragment manager is missing, the exception is reported and the activity stays
            // open with an empty container.
            if (SupportFragmentManager == null)
            {
                ReportingUtil.ReportException(new Exception("SupportFragmentManager null in LinkedHandicapHomeActivity.OnCreate"));
                return;
            }

            // Replace rather than Add swaps out any fragment already in frag_container, such as
            // one restored after recreation, instead of stacking a second one.
            var fragment = LinkedHandicapHomeFragment.NewInstance();
            // Show adds no extras, so when launched that way Arguments is null.
            fragment.Arguments = Intent.Extras;
            SupportFragmentManager
                .BeginTransaction()
                .Replace(Resource.Id.frag_container, fragment)
                .Commit();
        }

        public override void SetStatusBarColor()
        {
            ActivityUtil.SetStatusBarColorEdgeSupport(this, Window, "#002F47");
        }

        public static void Show(Context context)
        {
            // No intent flags are set, so each call starts a new instance on top of the stack.
            var intent = new Intent(context, typeof(LinkedHandicapHomeActivity));
            context.StartActivity(intent);
        }

        /// <summary>
        /// Returns the insets unchanged so they keep propagating; the only visible effect is
        /// painting v with the status bar color.
        /// </summary>
        public WindowInsets OnApplyWindowInsets(View v, WindowInsets insets)
        {
            insets?.GetInsets(WindowInsets.Type.StatusBars());

            v?.SetBackgroundColor(ColorUtil.GetColorFromHex("#002F47").ToNative());

            return insets;
        }
    }
}
