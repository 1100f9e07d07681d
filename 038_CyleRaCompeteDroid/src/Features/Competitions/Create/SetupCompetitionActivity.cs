/*
 * Hosts the competition setup screen. On first creation it puts a new SetupCompetitionFragment
 * into the wrapper container, passing the launching intent's extras as the fragment's arguments.
 * It paints the status bar and the inset background with the same hex color.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using AndroidX.Fragment.App;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Util;
using Splat;

namespace CyleRa.Compete.Droid.Features.Competitions.Create
{
    [Activity(Theme = "@style/BaseEdgeToEdge", WindowSoftInputMode = SoftInput.AdjustResize | SoftInput.StateHidden)]
    public class SetupCompetitionActivity : BaseXActivity, View.IOnApplyWindowInsetsListener
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(ResourceUtil.Layouts.ActivityWrapper);
            SetStatusBarColorEdge();

            if (SupportFragmentManager is null)
            {
                ReportingUtil.ReportException(new Exception("SupportFragmentManager null in SetupCompetitionActivity.OnCreate"));
                // Without a fragment manager the screen is left empty, and the problem is only
                // reported.
                return;
            }

            // On recreation the fragment manager restores the existing fragment and its state.
            if (savedInstanceState != null)
            {
                return;
            }

           SetupCompetitionFragment fragment = SetupCompetitionFragment.NewInstance();
            fragment.Arguments = Intent.Extras;

            // Replace rather than Add keeps a single fragment in the container.
            SupportFragmentManager.BeginTransaction().Replace(ResourceUtil.Ids.activity_wrapper_container, fragment).Commit();
        }

        public static void ShowCreateCompetition(Context context)
        {
            // No extras are added here, so the fragment receives no setup arguments on this path.
            context.StartActivity(typeof(SetupCompetitionActivity));
        }

        protected virtual void SetStatusBarColorEdge()
        {
            this.SetStatusBarColorEdgeSupport(this.Window, "#002F47");
        }

        public WindowInsets OnApplyWindowInsets(View v, WindowInsets insets)
        {
            // Only recolours the view; the insets are returned unchanged, so nothing is consumed.
            v?.SetBackgroundColor("#002F47".GetColorFromHex().ToNative());
            return insets;
        }

    }
}
