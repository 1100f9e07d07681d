using Android.App;
using CyleRa.Compete.Droid;
using CyleRa.Compete.Navigation.Models;
using Xunit;
using Xunit.Abstractions;

namespace Tests.CompeteNav
{
    /// <summary>
    /// The main screen's features that open the app's own screens, on the Android stand-in as the
    /// app starts, for a guest.
    /// </summary>
    [Collection("CompeteLocator")]
    public class MainFeatureScreensTests
    {
        private readonly ITestOutputHelper output;

        public MainFeatureScreensTests(ITestOutputHelper output) => this.output = output;

        private string Show(FeatureItem feature, string until)
        {
            var app = Tests.Host.Guest.StartCompete();
            MainActivity.ShowMainActivity(app, feature);
            var screen = "";
            for (var wait = 0; wait < 50 && !screen.Contains(until); wait++)
            {
                ActivityThread.RunUntilIdle();
                screen = ActivityThread.DumpScreen();
            }
            output.WriteLine(screen);
            return screen;
        }

        // The round history's sign-in cover shows the round texts.
        [Fact]
        public void A_guest_on_the_round_history_feature_is_asked_to_sign_in()
        {
            try
            {
                var screen = Show(FeatureItem.RoundHistory, "#title");
                Assert.Contains("recycler_view", screen);
                Assert.Contains("TextView #title \"Round stats\"", screen);
            }
            finally
            {
                ActivityThread.Stop();
            }
        }

        [Fact]
        public void The_profile_and_settings_features_show_their_screens()
        {
            try
            {
                Assert.Contains("CustomerProfileView", Show(FeatureItem.Profile, "CustomerProfileView"));
                ActivityThread.Stop();
                Assert.Contains("RecyclerView", Show(FeatureItem.Settings, "RecyclerView"));
            }
            finally
            {
                ActivityThread.Stop();
            }
        }
    }
}
