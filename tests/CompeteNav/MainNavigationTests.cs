using System;
using System.IO;
using Android.App;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.DeepLinking.Interfaces;
using CyleRa.Compete.Droid.Features.Profile;
using CyleRa.Compete.Services.IntroScreen;
using Host;
using Xunit;

namespace Tests.CompeteNav
{
    /// <summary>
    /// The main screen after the intro, for a guest: its bottom bar, the Account menu and links.
    /// </summary>
    [Collection("CompeteLocator")]
    public class MainNavigationTests
    {
        private static string StartAfterTheIntro(string link = null)
        {
            var data = Path.Combine(Path.GetTempPath(), "cylera-host-tests", Guid.NewGuid().ToString("N"));
            Tests.Host.Guest.StartCompete(data);
            Locator.Get<IAppIntroScreenService>().SetFirstInstall();
            ActivityThread.Stop();
            return AppHost.Start("compete", AppHost.FindRoot(), data, link);
        }

        [Fact]
        public void A_guest_opens_each_tab_and_a_screen_of_the_account_menu()
        {
            try
            {
                var screen = StartAfterTheIntro();
                Assert.Contains("RadioButton #bottomNavigationItem \"Competitions\" checked", screen);
                Assert.Contains("RecyclerView #competitions_list", screen);
                // The competitions home offers a guest sign-in, join by code and create.
                screen = Tests.CompeteSocial.CompeteSocialTests.RunUntil("Create Competitions");
                Assert.Contains("TextView #competitions_login_btn \"Log In\"", screen);
                Assert.Contains("TextView #homeRowTitle \"Have a Competition Code?\"", screen);
                Assert.Contains("TextView #homeRowTitle \"Create Competitions\"", screen);

                screen = AppHost.Execute("tap bottomNavigationItem 4");
                Assert.Contains("RadioButton #bottomNavigationItem \"Stats\" checked", screen);
                Assert.Contains("TextView #_header \"Statistics and Scoring\"", screen);

                screen = AppHost.Execute("tap bottomNavigationItem 5");
                Assert.Contains("LinearLayout #profileCard gone", screen);
                screen = AppHost.Execute("tap textViewMoreMenuItemTitle 3");
                Assert.Contains("TextView #title \"Round stats\"", screen);
                Assert.Contains("RadioButton #bottomNavigationItem \"Account\" checked", screen);
            }
            finally
            {
                CompeteNavHost.Stop();
            }
        }

        [Fact]
        public void Links_open_the_account_menu_a_golfers_profile_and_the_activity_feed()
        {
            try
            {
                var screen = StartAfterTheIntro("https://compete.example/account");
                Assert.Contains("TextView #textViewMoreMenuItemTitle \"Profile\"", screen);

                Locator.Get<IDeepLinkService>().TryOpenDeepLink("https://compete.example/golfer/42", out _);
                ActivityThread.RunUntilIdle();
                var profile = Assert.IsType<CompetePublicProfileActivity>(ActivityThread.CurrentActivity);
                Assert.Equal(42, profile.Intent.GetLongExtra("ProfileIdParam", 0));

                Locator.Get<IDeepLinkService>().TryOpenDeepLink("https://compete.example/activity", out _);
                ActivityThread.RunUntilIdle();
                Assert.IsType<CyleRa.Compete.Droid.Features.ActivityFeed.ActivityFeedActivity>(ActivityThread.CurrentActivity);
                Assert.Contains("#static_information_view_container", ActivityThread.DumpScreen());
                // A guest sees the feed's sign-in prompt in place of the feed.
                Assert.Contains("SwipeRefreshLayout #swipeRefresh gone", Tests.CompeteSocial.CompeteSocialTests.RunUntil("#swipeRefresh gone"));
            }
            finally
            {
                CompeteNavHost.Stop();
            }
        }
    }
}
