using System;
using System.IO;
using System.Reactive.Linq;
using Android.App;
using CyleRa.Droid;
using CyleRa.Droid.Fragments;
using Host;
using Xunit;

namespace Tests.CourseAppStart
{
    /// <summary>
    /// The main screen's Play tab: the GPS feature opens the GPS landing page.
    /// </summary>
    [Collection("CompeteLocator")]
    public class GpsTabTests
    {
        [Fact]
        public void ThePlayTabShowsTheGpsLandingPage()
        {
            var data = Path.Combine(Path.GetTempPath(), "cylera-host-tests", Guid.NewGuid().ToString("N"));
            try
            {
                // The intro once, so that the next start goes to the main screen.
                Akavache.BlobCache.Secure.InvalidateAll().Wait();
                AppHost.Start("course", AppHost.FindRoot(), data);
                ActivityThread.Stop();
                AppHost.Start("course", AppHost.FindRoot(), data);

                var main = Assert.IsType<MainActivity>(ActivityThread.CurrentActivity);
                main.SelectTab(3);
                ActivityThread.RunUntilIdle();

                Assert.Contains(main.SupportFragmentManager.Fragments, f => f is GpsLandingFragment);
                Assert.Contains("TextView #text1 \"Stroke Play\"", ActivityThread.DumpScreen());
            }
            finally
            {
                ActivityThread.Stop();
            }
        }
    }
}
