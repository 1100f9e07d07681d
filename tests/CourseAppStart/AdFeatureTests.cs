using System;
using System.IO;
using System.Reactive.Linq;
using Android.App;
using CyleRa.Business.Features;
using CyleRa.Droid;
using CyleRa.Droid.QuickLinks;
using CyleRa.Droid.Setup;
using Host;
using Xunit;

namespace Tests.CourseAppStart
{
    /// <summary>
    /// The advertisement feature opened over the main screen shows the ad screen in the feature
    /// container.
    /// </summary>
    [Collection("CompeteLocator")]
    public class AdFeatureTests
    {
        [Fact]
        public void TheAdvertisementFeatureOpensTheAdScreenOverTheMainScreen()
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

                main.ShowFeature(GnFeatureType.Advertisement);
                ActivityThread.RunUntilIdle();

                Assert.IsType<AdFragment>(main.SupportFragmentManager.FindFragmentById(main.FragmentContainerId));
            }
            finally
            {
                ActivityThread.Stop();
            }
        }
    }
}
