using System;
using Android.App;
using Android.Runtime;
using CyleRa.Business;
using CyleRa.Business.Common;
using CyleRa.Business.Service;
using CyleRa.Droid.Analytics.Service;
using CyleRa.Droid.Common;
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

            ModuleLoader.OnModuleLoadSuccess = () => Locator.IsReady = true;
            ModuleLoader.OnModuleLoadFail = e => ExceptionService.LogException(e, nameof(MainApplication), nameof(OnCreate));
            ModuleLoader.LoadAll(LoadPlatformModule);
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
        }
    }
}
