using System;
using System.Threading.Tasks;
using CyleRa.Business.Application.CyleRa.Interfaces;
using CyleRa.Business.RemoteConfigs;
using CyleRa.Business.Services.AppConfig;

namespace CyleRa.Business.Application.CyleRa.Services
{
    /// <summary>
    /// The start work the coordinator runs: the modules the application loaded, the Firebase
    /// remote values (the launch ad's fields) and the app's configuration files
    /// (AppConfigService's remote config URLs).
    /// </summary>
    public class AppInitializationService : IAppInitializationService
    {
        protected IFirebaseRemoteConfigService FirebaseRemoteConfigService => Locator.Get<IFirebaseRemoteConfigService>();

        protected IRemoteConfigService RemoteConfigService => Locator.Get<IRemoteConfigService>();

        /// <summary>
        /// The application loads the modules before the coordinator starts; a failed load leaves
        /// the locator not ready.
        /// </summary>
        public virtual Task InitializeModulesAsync()
            => Locator.IsReady ? Task.CompletedTask : Task.FromException(new InvalidOperationException("The app's modules did not load"));

        public virtual async Task InitializeFirebaseRemoteConfigsAsync()
        {
            await FirebaseRemoteConfigService.FetchAndActivateAsync();
            RemoteConfigService.Refresh();
        }

        /// <summary>
        /// Loads the configuration files again (force) and waits until the loaded values are set.
        /// </summary>
        public virtual async Task InitializeAwsRemoteConfigsAsync()
        {
            var service = AppConfigService.Shared;
            var loaded = new TaskCompletionSource<object>(TaskCreationOptions.RunContinuationsAsynchronously);
            EventHandler onLoaded = null;
            onLoaded = (sender, e) =>
            {
                service.OnConfigLoadedEvent -= onLoaded;
                loaded.TrySetResult(null);
            };
            service.OnConfigLoadedEvent += onLoaded;
            service.LoadConfig(true);
            await loaded.Task;
            // The event comes before the loaded values are set; the load's own task follows them.
            await service.WaitForConfigLoad();
        }
    }
}
