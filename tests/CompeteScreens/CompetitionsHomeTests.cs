using Android.App;
using CyleRa.Compete.Droid;
using CyleRa.Compete.Navigation.Models;
using Xunit;

namespace Tests.CompeteScreens
{
    /// <summary>
    /// The competitions feature of the main screen, on the Android stand-in as the app starts.
    /// </summary>
    [Collection("CompeteLocator")]
    public class CompetitionsHomeTests
    {
        // The home's view model needs the platform's network status, which the app's start registers.
        [Fact]
        public void A_guest_on_the_competitions_home_is_offered_sign_in_join_by_code_and_create()
        {
            var app = Tests.Host.Guest.StartCompete();
            try
            {
                MainActivity.ShowMainActivity(app, FeatureItem.Competitions);
                // The rows come from a background load: the host's loop runs until they show.
                var screen = "";
                for (var wait = 0; wait < 50 && !screen.Contains("Create Competitions"); wait++)
                {
                    ActivityThread.RunUntilIdle();
                    screen = ActivityThread.DumpScreen();
                }
                Assert.Contains("TextView #competitions_login_btn \"Log In\"", screen);
                Assert.Contains("TextView #homeRowTitle \"Have a Competition Code?\"", screen);
                Assert.Contains("TextView #homeRowTitle \"Create Competitions\"", screen);
            }
            finally
            {
                ActivityThread.Stop();
            }
        }
    }
}
