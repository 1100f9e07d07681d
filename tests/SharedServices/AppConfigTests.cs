using System;
using System.Net.Http;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using Akavache;
using Cylera.Mobile.Force.Upgrade.Business.Models;
using Cylera.Mobile.Force.Upgrade.Business.Services;
using CyleRa.Mobile.ImageService;
using CyleRa.Mobile.ImageServiceAkavache.Droid;
using CyleRa.Mobile.RemoteConfig;
using CyleRa.Mobile.RemoteConfigAkavache;
using Xunit;

namespace Tests.SharedServices
{
    /// <summary>
    /// Force upgrade, remote config and images: these share the app-wide Akavache caches (and the
    /// force upgrade's keys in them) with the apps the other tests of the collection start.
    /// </summary>
    [Collection("CompeteLocator")]
    public class AppConfigTests
    {
        class VersionSettings : IAppVersionServiceProvider
        {
            public int Calls;
            public Task<AppVersion> GetAppVersionConfiguration()
            {
                Calls++;
                return Task.FromResult(new AppVersion
                {
                    CurrentVersion = "2.1.0", MinRequiredVersion = "2.0", VersionUpgradeHoursDelay = 24,
                    UpgradeMessageTitle = "Update available", ForcedUpgradeMessageTitle = "Update required",
                    StartForceUpgrade = DateTime.Now.AddDays(-1)
                });
            }
        }

        [Fact]
        public async Task ForceUpgrade_OffersOrRequiresAnUpdateAndRemembersASkip()
        {
            await BlobCache.InMemory.InvalidateObject<AppVersion>("AppVersionConfigKey");
            await BlobCache.LocalMachine.InvalidateObject<string>("IgnoreVersionKey");
            var settings = new VersionSettings();
            var service = new AppVersionUpgradeService(settings);

            Assert.IsType<ForceUpgradeMessage>(await service.CheckForVersionUpgradeAsync("1.9.3"));
            Assert.Null(await service.CheckForVersionUpgradeAsync("2.1.0"));
            var offer = Assert.IsType<UpgradeMessage>(await service.CheckForVersionUpgradeAsync("2.0.5"));
            Assert.Equal(1, settings.Calls);

            offer.CancelBtnAction();
            for (var i = 0; i < 50 && await BlobCache.LocalMachine.GetOrCreateObject<string>("IgnoreVersionKey", () => null) == null; i++)
            {
                await Task.Delay(20);
            }
            Assert.Null(await service.CheckForVersionUpgradeAsync("2.0.5"));
        }

        public class Settings
        {
            public string Greeting { get; set; }
        }

        class RemoteSettings : RemoteConfigService<Settings>
        {
            readonly ApiStub stub;
            public RemoteSettings(IRemoteConfigManager<Settings> manager, ApiStub stub) : base(manager) { this.stub = stub; }
            protected override Task<Settings> GetReduceRemoteConfigAsync() => FetchConfigAsync("http://config.test/app.json");
            protected override HttpClient CreateHttpClient() => new HttpClient(stub);

            public async Task LoadAsync(bool force = false)
            {
                var loaded = new TaskCompletionSource<bool>();
                OnConfigLoadedEvent += (s, e) => loaded.TrySetResult(true);
                LoadConfig(force);
                await loaded.Task.WaitAsync(TimeSpan.FromSeconds(5));
            }
        }

        [Fact]
        public async Task RemoteConfig_IsKeptAndFetchedAgainOnlyWhenForced()
        {
            var stub = new ApiStub().On("GET /app.json", "{\"Greeting\":\"remote\"}");
            var cache = new InMemoryBlobCache();
            var shipped = new Settings { Greeting = "shipped" };

            var first = new RemoteSettings(new RemoteConfigManagerAkavache<Settings>("1.0", shipped, cache), stub);
            await first.LoadAsync();
            var nextStart = new RemoteSettings(new RemoteConfigManagerAkavache<Settings>("1.0", shipped, cache), stub);
            await nextStart.LoadAsync();

            Assert.Equal("remote", nextStart.Config.Configs.Greeting);
            Assert.Equal(1, stub.Count("GET /app.json"));

            await nextStart.LoadAsync(force: true);
            Assert.Equal(2, stub.Count("GET /app.json"));
        }

        class ImageView : IBitmapImageListener
        {
            public readonly TaskCompletionSource<(string, object)> Shown = new TaskCompletionSource<(string, object)>();
            public bool IsImageRelevant(string url) => true;
            public void OnImageAvailable(string url, object bitmapImage) => Shown.TrySetResult((url, bitmapImage));
            public void OnImageUnavailable(string url, Exception exception = null) => Shown.TrySetException(exception);
        }

        [Fact]
        public async Task Image_FromTheCacheReachesItsView()
        {
            // A PNG's signature and header: 64 x 32 pixels.
            var png = new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 0, 0, 0, 13, 0x49, 0x48, 0x44, 0x52, 0, 0, 0, 64, 0, 0, 0, 32 };
            await BlobCache.LocalMachine.Insert("http://img.test/course.png", png);
            var view = new ImageView();

            new BitmapImageService().LoadImage("http://img.test/course.png", view, 64, 32);
            var (url, image) = await view.Shown.Task.WaitAsync(TimeSpan.FromSeconds(5));

            Assert.Equal("http://img.test/course.png", url);
            var drawable = Assert.IsType<Android.Graphics.Drawables.BitmapDrawable>(image);
            Assert.Equal((64, 32), (drawable.Bitmap.Width, drawable.Bitmap.Height));
        }
    }
}
