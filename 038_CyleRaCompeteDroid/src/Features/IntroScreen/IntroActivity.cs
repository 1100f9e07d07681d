/*
 * Hosts the intro flow. It locks the screen to portrait, draws under a translucent status bar (and
 * into the display cutout on API 28 and up), and starts the flow by placing the welcome page in
 * the content container. Back presses go first to an optional handler that a screen can install
 * through IBackPressControl.
 */
using System;

using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;

using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Features.IntroScreen.Fragments;

using Fragment = AndroidX.Fragment.App.Fragment;

namespace CyleRa.Compete.Droid.Features.IntroScreen
{
    [Activity()]
    public class IntroActivity : BaseActivity, IBackPressControl
    {
        /// <summary>
        /// Public setter, protected getter: screens set the handler, and only the activity reads
        /// it.
        /// </summary>
        public Func<bool> OnBackPressInvokedFunc { protected get; set; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            RequestedOrientation = Android.Content.PM.ScreenOrientation.Portrait;
            Window.AddFlags(WindowManagerFlags.TranslucentStatus);
            // API 28 is the first level with LayoutInDisplayCutoutMode, so older devices skip this
            // step.
            if ((int)Android.OS.Build.VERSION.SdkInt >= 28/*Build.VERSION_CODES.P*/)
            {
                Window.Attributes.LayoutInDisplayCutoutMode = LayoutInDisplayCutoutMode.ShortEdges;
            }

            SetContentView(Resource.Layout.IntroScreenLayout);

            // Runs on every OnCreate, including a recreation with saved state, and each time puts
            // a new welcome page in place.
            SupportFragmentManager.BeginTransaction().SetCustomAnimations(Resource.Animation.enter_from_right, Resource.Animation.exit_to_left, 
                Resource.Animation.enter_from_left, Resource.Animation.exit_to_right)
                .Replace(Android.Resource.Id.Content, new IntroScreenWelcomeFragment(), nameof(IntroScreenWelcomeFragment)).Commit();
		}

        public override void OnBackPressed()
        {
            // A null handler counts as not handled, so back falls through to popping the back
            // stack, or to the default behaviour when the stack is empty.
            var invoked = OnBackPressInvokedFunc?.Invoke() ?? false;
            if (!invoked)
            {
                if (SupportFragmentManager.BackStackEntryCount > 0)
                {
                    SupportFragmentManager.PopBackStack();
                    // Cleared after a pop so that a handler set by the screen just removed does
                    // not catch later back presses.
                    OnBackPressInvokedFunc = null;
                }
                else
                {
                    base.OnBackPressed();
                }
            }
        }

    }
}
