using System;
using System.IO;
using System.Reactive.Linq;
using Android.App;
using AndroidX.ViewPager.Widget;
using CyleRa.Business;
using CyleRa.Business.Services.DeepLinks;
using CyleRa.Droid;
using Cylera.Mobile.TeetimesResult.Providers;
using Host;
using Xunit;

namespace Tests.CourseAppStart
{
    /// <summary>
    /// A tee-time search link: the one the app is opened with waits for the main screen, and one
    /// opened in the app brings the search tab back.
    /// </summary>
    [Collection("CompeteLocator")]
    public class DeepLinkSearchTests
    {
        [Fact]
        public void ASearchLinkSetsTheSearchFiltersAndShowsTheTeeTimesTab()
        {
            var data = Path.Combine(Path.GetTempPath(), "cylera-host-tests", Guid.NewGuid().ToString("N"));
            try
            {
                // The intro once, so that the link's start goes to the main screen.
                Akavache.BlobCache.Secure.InvalidateAll().Wait();
                AppHost.Start("course", AppHost.FindRoot(), data);
                ActivityThread.Stop();

                AppHost.Start("course", AppHost.FindRoot(), data, "https://www.cylera.example/tee-times/search?players=3");

                var main = Assert.IsType<MainActivity>(ActivityThread.CurrentActivity);
                Assert.Equal(3, Locator.Get<ITeetimesFiltersProvider>().Players);
                var pager = main.FindViewById<ViewPager>(CyleRa.Droid.Resource.Id.main_pager);

                main.SelectTab(3);
                Assert.Equal(3, pager.CurrentItem);
                Locator.Get<IDeepLinkService>().TryOpenDeepLink("https://www.cylera.example/tee-times/search?players=2");
                ActivityThread.RunUntilIdle();

                Assert.Equal(0, pager.CurrentItem);
                Assert.Equal(2, Locator.Get<ITeetimesFiltersProvider>().Players);
            }
            finally
            {
                ActivityThread.Stop();
            }
        }
    }
}
