using System;
using System.IO;
using System.Reactive.Linq;
using Android.App;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Droid;
using CyleRa.Compete.Navigation.Models;
using CyleRa.Compete.Services.IntroScreen;
using Host;
using Xunit;

namespace Tests.Host
{
    /// <summary>
    /// The Compete app started as the device starts it: the manifest's Application class registers
    /// the Android services and runs the loader; screens open on the host's loop.
    /// </summary>
    [Collection("CompeteLocator")]
    public class CompeteStartTests
    {
        private static string NewDataFolder() => Path.Combine(Path.GetTempPath(), "cylera-host-tests", Guid.NewGuid().ToString("N"));

        [Fact]
        public void TheMainScreenOpensOnTheFeatureItWasAskedFor()
        {
            var app = AppHost.CreateApplication("compete", AppHost.FindRoot(), NewDataFolder());
            try
            {
                MainActivity.ShowMainActivity(app, FeatureItem.Home);
                ActivityThread.RunUntilIdle();

                var screen = ActivityThread.DumpScreen();
                Assert.StartsWith("CyleRa.Compete.Droid.MainActivity", screen);
                Assert.Contains("RadioButton #bottomNavigationItem \"Competitions\" checked", screen);
            }
            finally
            {
                ActivityThread.Stop();
            }
        }

        [Fact]
        public void TheFirstStartRunsTheIntroTourOnToTheSignInScreen()
        {
            try
            {
                // A first start: no one signed in on this device yet.
                Akavache.BlobCache.Secure.InvalidateAll().Wait();
                var screen = AppHost.Start("compete", AppHost.FindRoot(), NewDataFolder());
                Assert.StartsWith("CyleRa.Compete.Droid.Features.IntroScreen.IntroActivity", screen);

                AppHost.Execute("tap continueBtn");
                for (var page = 0; page < 4; page++)
                    screen = AppHost.Execute("tap NextButton");
                Assert.Contains("TextView #TitleTextView \"Start Competing!\"", screen);

                screen = AppHost.Execute("tap LoginBtn");
                Assert.StartsWith("CyleRa.Compete.Droid.Account.LoginActivity", screen);
                Assert.Contains("Button #loginButton \"Log In\"", screen);
            }
            finally
            {
                ActivityThread.Stop();
            }
        }

        [Fact]
        public void AGuestLeavesTheIntroForTheMainScreenWhichLaterStartsOpen()
        {
            var data = NewDataFolder();
            try
            {
                Akavache.BlobCache.Secure.InvalidateAll().Wait();
                AppHost.Start("compete", AppHost.FindRoot(), data);
                AppHost.Execute("tap continueBtn");
                for (var page = 0; page < 4; page++)
                    AppHost.Execute("tap NextButton");
                var screen = AppHost.Execute("tap ExploreBtn");
                Assert.StartsWith("CyleRa.Compete.Droid.MainActivity", screen);
                Assert.Contains("RadioButton #bottomNavigationItem \"Play\" checked", screen);
                ActivityThread.Stop();

                screen = AppHost.Start("compete", AppHost.FindRoot(), data);
                Assert.StartsWith("CyleRa.Compete.Droid.MainActivity", screen);
                Assert.Contains("RadioButton #bottomNavigationItem \"Competitions\" checked", screen);
            }
            finally
            {
                ActivityThread.Stop();
            }
        }

        [Fact]
        public void ALinkOpenedFromTheSplashShowsItsScreen()
        {
            var data = NewDataFolder();
            try
            {
                AppHost.CreateApplication("compete", AppHost.FindRoot(), data);
                Locator.Get<IAppIntroScreenService>().SetFirstInstall();
                ActivityThread.Stop();

                var screen = AppHost.Start("compete", AppHost.FindRoot(), data, "https://compete.example/invites");
                Assert.StartsWith("CyleRa.Compete.Droid.MainActivity", screen);
                Assert.Contains("RecyclerView #recycler_view", screen);
                Assert.Contains("TextView #title \"Round invitations\"", screen);
            }
            finally
            {
                ActivityThread.Stop();
            }
        }

        [Fact]
        public void TheIntroIsDueOnlyUntilTheFirstInstallIsRecorded()
        {
            var data = NewDataFolder();
            try
            {
                AppHost.CreateApplication("compete", AppHost.FindRoot(), data);
                Assert.True(Locator.Get<IAppIntroScreenService>().IsFirstInstall);
                Locator.Get<IAppIntroScreenService>().SetFirstInstall();
                ActivityThread.Stop();

                AppHost.CreateApplication("compete", AppHost.FindRoot(), data);
                Assert.False(Locator.Get<IAppIntroScreenService>().IsFirstInstall);
            }
            finally
            {
                ActivityThread.Stop();
            }
        }
    }
}
