using System;
using Android.App;
using Android.Runtime;
using AndroidX.Work;
using CyleRa.Business;
using CyleRa.Business.Application.CyleRa.Interfaces;
using CyleRa.Business.Common;
using CyleRa.Business.Service;
using CyleRa.Droid.Analytics.Service;
using CyleRa.Droid.Common;
using CyleRa.Droid.Geofence.Util;
using CyleRa.Droid.Geofence.Workers;
using CyleRa.Droid.Notifications;
using CyleRa.Business.Notifications;
using CyleRa.Model;
using Cylera.Mobile.Services.Common.MessageHandler;
using Microsoft.Extensions.Configuration;
using Plugin.CurrentActivity;
using Unity.Lifetime;

namespace CyleRa.Droid
{
    /// <summary>
    /// Runs before any activity: reads the app's configuration, registers the Android services and
    /// loads the modules, so the locator is ready by the time the splash screen checks it.
    /// </summary>
    [Application]
    public class MainApplication : Application
    {
        public MainApplication(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public override void OnCreate()
        {
            base.OnCreate();

            CrossCurrentActivity.Current.Init(this);

            using (var config = typeof(MainApplication).Assembly.GetManifestResourceStream("CyleRa.Droid.appsettings.json"))
            {
                CyleRaAppConfig.Configuration = new ConfigurationBuilder().AddJsonStream(config).Build();
            }

            // The API builder of the global modules resolves the network status when it is made.
            Locator.RegisterInstance<INetworkStatusProvider>(new NetworkStatusProvider());
            Locator.Register<IAlertService, AlertService>(new ContainerControlledLifetimeManager());
            Locator.Register<IPlatformService, PlatformService>(new ContainerControlledLifetimeManager());
            Locator.Register<IDeviceInfoService, DeviceInfoService>(new ContainerControlledLifetimeManager());

            ModuleLoader.OnModuleLoadSuccess = () =>
            {
                Locator.IsReady = true;
                // The start-up work: the version check and the remote configurations (a load of
                // the configuration files), then the module configurations.
                Locator.Get<IAppStateCoordinator>().Initialize();
                EnqueueWork();
            };
            ModuleLoader.OnModuleLoadFail = e => ExceptionService.LogException(e, nameof(MainApplication), nameof(OnCreate));
            ModuleLoader.LoadAll(LoadPlatformModule);
        }

        /// <summary>
        /// The inbox's notifications and the on-property position check come back every 15
        /// minutes (the check refreshes the fences once per interval within that window).
        /// </summary>
        protected virtual void EnqueueWork()
        {
            var workManager = WorkManager.GetInstance(this);
            workManager.EnqueueUniquePeriodicWork(nameof(InAppNotificationsWorker), ExistingPeriodicWorkPolicy.Keep,
                PeriodicWorkRequest.Builder.From<InAppNotificationsWorker>(TimeSpan.FromMinutes(15)).Build());
            workManager.EnqueueUniquePeriodicWork(GeofenceSettings.GeofenceCheckPositionWorkName, ExistingPeriodicWorkPolicy.Keep,
                PeriodicWorkRequest.Builder.From<CheckPositionWorker>(TimeSpan.FromMinutes(15)).Build());
        }

        /// <summary>
        /// The Android services that use what the global modules registered.
        /// </summary>
        private void LoadPlatformModule()
        {
            var analyticsService = new AnalyticsService();
            analyticsService.Initialize(this);
            Locator.RegisterInstance<CyleRa.Business.Service.IAnalyticsService>(analyticsService);
            Locator.RegisterInstance<ILocalNotificationsService>(new LocalNotificationsService(this, Locator.Get<INotificationCache>()));
            Locator.Register<CyleRa.Checkout.Service.Presenter.IPayServicePresenter, CheckoutFlow.PayPalServicePresenter>(new ContainerControlledLifetimeManager());
            Locator.Register<CyleRa.Mobile.ImageService.IBitmapImageService, CyleRa.Mobile.ImageServiceAkavache.Droid.BitmapImageService>(new ContainerControlledLifetimeManager());
            Locator.Register<CyleRa.Business.Services.Geofence.ICustomGeofenceManagerService, Geofence.NativeGeofenceManagerService>(new ContainerControlledLifetimeManager());
            Locator.RegisterInstance<CyleRa.CoursePlay.Service.ICoordinatesLocationManager>(new CyleRa.CoursePlay.Droid.CoordinatesLocationManager(this));
            Locator.RegisterInstance<CyleRa.Business.Util.IAppVersionService>(new CyleRa.Business.Util.AppVersionService(Xamarin.Essentials.AppInfo.VersionString));
            Locator.Register<IForceUpgrade, Setup.ForceUpgradeService>(new ContainerControlledLifetimeManager());
            Locator.Register<CyleRa.Business.RemoteConfigs.IFirebaseRemoteConfigService, Setup.DroidFirebaseRemoteConfigService>(new ContainerControlledLifetimeManager());
            Locator.Register<CyleRa.Business.AppDebug.DeveloperMode.IAnalyticsDebugLogsService, Analytics.AnalyticsDebugLogsService>(new ContainerControlledLifetimeManager());
        }
    }
}
