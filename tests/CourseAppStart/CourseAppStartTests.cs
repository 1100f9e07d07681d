using System;
using System.IO;
using System.Reactive.Linq;
using Android.App;
using AndroidX.ViewPager.Widget;
using CyleRa.Business;
using CyleRa.Droid;
using CyleRa.Droid.AppEntry;
using Host;
using Xunit;

namespace Tests.CourseAppStart
{
    /// <summary>
    /// The course app started as the device starts it: the manifest's Application class loads the
    /// modules with the Android services, and the launcher goes on once the locator is ready.
    /// </summary>
    [Collection("CompeteLocator")] // the one host loop is shared with the Compete start tests
    public class CourseAppStartTests
    {
        [Fact]
        public void TheFirstStartShowsTheIntroAndLaterStartsShowTheMainScreenWithItsTabs()
        {
            var data = Path.Combine(Path.GetTempPath(), "cylera-host-tests", Guid.NewGuid().ToString("N"));
            try
            {
                // A first install: no intro recorded as shown on this device yet.
                Akavache.BlobCache.Secure.InvalidateAll().Wait();
                var screen = AppHost.Start("course", AppHost.FindRoot(), data);

                Assert.True(Locator.IsReady);
                var intro = Assert.IsType<AppEntryActivity>(ActivityThread.CurrentActivity);
                Assert.Equal(6, intro.FindViewById<ViewPager>(CyleRa.Droid.Resource.Id.app_entry_pager).Adapter.Count);
                Assert.Contains("\"Find the best courses near you\"", screen);
                ActivityThread.Stop();

                screen = AppHost.Start("course", AppHost.FindRoot(), data);

                Assert.IsType<MainActivity>(ActivityThread.CurrentActivity);
                Assert.Contains("TextView #tab_text \"Tee Times\"", screen);
                Assert.Contains("TextView #tab_text \"Play\"", screen);
            }
            finally
            {
                ActivityThread.Stop();
            }
        }
    }
}
