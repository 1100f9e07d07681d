/*
 * Wires the watch app's dependencies into one shared DependencyLoader. The static constructor
 * attaches two callbacks to it. The first registers the watch services, the golf-course API
 * object, a course-play data container and the round game manager with the Locator. The second
 * reads the alert presenter back out of the Locator and hands it to AlertUtil.
 */
using CyleRa.Compete.Alerts.Interfaces;
using CyleRa.Compete.Alerts.Util;
using CyleRa.Compete.CoursePlay.Services;
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Compete.Services.DataContainer.Interfaces;
using CyleRa.Compete.Services.GraphApi.Refit;
using CyleRa.Compete.WatchApp.Core.Api;
using CyleRa.Compete.WatchApp.Core.Interfaces;
using CyleRa.Compete.WatchApp.Core.Services;

namespace CyleRa.Compete.Bootstrapping
{
    public static class WatchModuleLoader
    {
        private static readonly DependencyLoader loader = new DependencyLoader();

        public static DependencyLoader Loader { get { return loader; } }

        /// <summary>
        /// Runs before Loader is first read, so whoever gets the loader always finds both callbacks
        /// already set.
        /// </summary>
        static WatchModuleLoader()
        {
            loader.RegisterCommon = RegisterCommonDependencies;
            loader.PostRegister = FinalizeRegistrations;
        }

        private static void RegisterCommonDependencies()
        {
            Locator.RegisterType<IWatchCacheService, WatchCacheService>(LifetimeManagers.SingletonTypeManager);
            Locator.RegisterType<IWatchAuthService, WatchAuthService>(LifetimeManagers.SingletonTypeManager);
            Locator.RegisterType<IWatchRoundService, WatchRoundService>(LifetimeManagers.SingletonTypeManager);

            var apiBuilder = new WatchCyleRaApiBuilder();
            // The API object is built once and registered as an instance with a null lifetime
            // manager, unlike the other registrations here.
            Locator.RegisterInstance<IGolfCoursesApi>(apiBuilder.GolfCoursesApi, null);

            // A single container, created with the default data policy, is shared as a singleton
            // instance.
            var coursePlayDataContainer = new CoursePlayDataContainer(DataPolicy.Default);
            Locator.RegisterInstance<ICoursePlayDataContainer>(coursePlayDataContainer, LifetimeManagers.SingletonInstanceManager);

            Locator.RegisterType<IRoundGameManager, WatchRoundGameManager>(LifetimeManagers.SingletonTypeManager);
        }

        private static void FinalizeRegistrations()
        {
            ConfigureCoreServices();
        }

        private static void ConfigureCoreServices()
        {
            // This resolves IAlertPresenter from the Locator, so that interface must already be
            // registered when this callback runs.
            AlertUtil.Presenter = Locator.Get<IAlertPresenter>();
        }
    }
}
