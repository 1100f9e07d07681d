using System;
using System.IO;
using System.Reactive.Linq;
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
                Assert.StartsWith("CyleRa.Droid.AppEntry.AppEntryActivity", AppHost.Start("course", AppHost.FindRoot(), data));
                ActivityThread.Stop();

                // Started again, as a new process reads what the device kept.
                AppHost.KeepCaches(data);
                Assert.StartsWith("CyleRa.Droid.MainActivity", AppHost.Start("course", AppHost.FindRoot(), data));

                AppHost.Execute("tap tab_text 2");
                Assert.Contains(ReservationHistoryResource.LoginToSeeReservationsMessage, RunUntilShown(ReservationHistoryResource.LoginToSeeReservationsMessage));

                var screen = AppHost.Execute("tap home");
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

        [Fact]
        public void TheMapsLocationErrorAlertClosesByItsButton()
        {
            var data = NewDataFolder();
            try
            {
                Plugin.Geolocator.CrossGeolocator.SetPosition(null);
                Akavache.BlobCache.Secure.InvalidateAll().Wait();
                AppHost.Start("course", AppHost.FindRoot(), data);
                ActivityThread.Stop();
                AppHost.Start("course", AppHost.FindRoot(), data);

                var screen = AppHost.Execute("tap fab_map 1");
                Assert.StartsWith("CyleRa.Droid.MapActivity", screen);
                Assert.Contains("dialog AlertDialog", screen);
                Assert.DoesNotContain("dialog AlertDialog", AppHost.Execute("tap button1"));
            }
            finally
            {
                ActivityThread.Stop();
            }
        }
    }
}
