/*
 * Splash screen that reads a deep-link URL and a first-install flag from its launch intent and
 * waits 1350 ms after each resume. It then opens the intro screen on first install, or otherwise
 * the main activity with the deep link, and finishes itself.
 */
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Navigation.Models;
using CyleRa.Compete.Util;

namespace CyleRa.Compete.Droid;

[Activity(Exported = true, LaunchMode = LaunchMode.SingleInstance, Theme = "@style/SplashTheme", NoHistory = true, ScreenOrientation = ScreenOrientation.Portrait)]
public class SplashBrandedActivity : BaseXActivity
{
    private int delayMillis = 1350;
    private string DeepLinkUrl { get; set; }
    private bool IsFirstInstall { get; set; }

    protected override void OnCreate(Bundle savedInstanceState)
    {
        base.OnCreate(savedInstanceState);
        if (Intent is not null)
        {
            // Both values keep their defaults, null and false, when the intent is null or lacks
            // the extras.
            DeepLinkUrl = Intent.GetStringExtra("SplashDeepLinkKey");
            IsFirstInstall = Intent.GetBooleanExtra("FirstInstallKey", false);
        }
    }

    public override void SetStatusBarColor()
    {
        ActivityUtil.SetStatusBarColor(this, ColorUtil.GetColorFromResource(this, Resource.Color.colorPrimaryDark));
    }

    protected override void OnResume()
    {
        base.OnResume();
        // Started without awaiting, so OnResume returns at once and the launch happens after the
        // delay.
        ShowMainActivityAsync();
    }

    protected virtual async Task ShowMainActivityAsync()
    {
        await Task.Delay(delayMillis);
        LaunchMainActivity();
    }

    protected void LaunchMainActivity()
    {
        if (IsFirstInstall)
        {
            StartActivity(new Intent(this, typeof(Features.IntroScreen.IntroActivity)));
        }
        else
        {
            MainActivity.ShowMainActivity(this, FeatureItem.Welcome, false, DeepLinkUrl, false);
        }
        // Finish closes the splash after either launch.
        Finish();
    }
}
