using System;
using System.IO;
using Android.App;
using CyleRa.Checkout.Service;
using Host;
using Xunit;

namespace Tests.Host
{
    /// <summary>
    /// The device's part that the host plays for a user: taps reach what a touch reaches, and what
    /// the device keeps between starts stays in the host's data folder.
    /// </summary>
    [Collection("CompeteLocator")]
    public class DeviceTests
    {
        private static string NewDataFolder() => Path.Combine(Path.GetTempPath(), "cylera-host-tests", Guid.NewGuid().ToString("N"));

        private static string RunUntilShown(string text)
        {
            var screen = ActivityThread.DumpScreen();
            for (var i = 0; i < 50 && !screen.Contains(text); i++)
            {
                ActivityThread.RunUntilIdle();
                screen = ActivityThread.DumpScreen();
            }
            return screen;
        }

        [Fact]
        public void TheCourseAppsTabsAndSideMenuOpenByTapsAfterAnIntroThatShowsOnce()
        {
            var caches = (Akavache.BlobCache.LocalMachine, Akavache.BlobCache.UserAccount, Akavache.BlobCache.Secure);
            var data = NewDataFolder();
            try
            {
                AppHost.KeepCaches(data);
                var screen = AppHost.Start("course", AppHost.FindRoot(), data);
                Assert.StartsWith("CyleRa.Droid.AppEntry.AppEntryActivity", screen);
                Assert.Contains("\"Find the best courses near you\"", screen);
                ActivityThread.Stop();

                // Started again, as a new process reads what the device kept.
                AppHost.KeepCaches(data);
                screen = AppHost.Start("course", AppHost.FindRoot(), data);
                Assert.StartsWith("CyleRa.Droid.MainActivity", screen);
                Assert.Contains("TextView #tab_text \"Tee Times\"", screen);
                Assert.Contains("TextView #tab_text \"Play\"", screen);

                AppHost.Execute("tap tab_text 2");
                Assert.Contains(ReservationHistoryResource.LoginToSeeReservationsMessage, RunUntilShown(ReservationHistoryResource.LoginToSeeReservationsMessage));

                screen = AppHost.Execute("tap home");
                Assert.Contains("TextView #menu_item_label \"Store\" [1]", screen);
                // The label takes no clicks: the tap goes to its row.
                Assert.StartsWith("CyleRa.Droid.OnlineStore.OnlineStoreActivity", AppHost.Execute("tap menu_item_label 1"));
            }
            finally
            {
                ActivityThread.Stop();
                (Akavache.BlobCache.LocalMachine, Akavache.BlobCache.UserAccount, Akavache.BlobCache.Secure) = caches;
            }
        }
    }
}
