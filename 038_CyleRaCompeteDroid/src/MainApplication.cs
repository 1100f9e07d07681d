using System;
using Android.App;
using Android.Runtime;
using CyleRa.Compete.Alerts.Interfaces;
using CyleRa.Compete.Alerts.Services;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.CoursePlay.Interfaces;
using CyleRa.Compete.Device.Services.Interfaces;
using CyleRa.Compete.Droid.Features.Alerts.Services;
using CyleRa.Compete.Droid.Features.CoursePlay.Util;
using CyleRa.Compete.Droid.Features.GolfIDAuth;
using CyleRa.Compete.Droid.Services;
using CyleRa.Compete.Droid.Services.Analytics;
using CyleRa.Compete.Droid.Services.DeviceServices;
using CyleRa.Compete.Droid.Services.IntroScreen;
using CyleRa.Compete.Services.Analytics.Interfaces;
using CyleRa.Compete.Services.Analytics.Developer;
using CyleRa.Compete.Droid.Services.DebugAnalytics.Developer;
using CyleRa.Compete.Services.Common;
using CyleRa.Compete.Services.IntroScreen;
using CyleRa.Compete.Services.DataContainer.Interfaces;
using CyleRa.Compete.Util;
using CyleRa.Compete.Droid.Util;
using CyleRa.Business.Privacy;
using CyleRa.Droid.Privacy;
using Plugin.CurrentActivity;

namespace CyleRa.Compete.Droid
{
    /// <summary>
    /// Runs before any activity: registers the Android implementations of the platform services
    /// and loads the modules, so the locator is ready by the time the splash screen checks it.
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
            ReportingUtil.DeviceReportingUtil ??= new PlatformReportingUtil();

            var loader = ModuleLoader.Loader;
            loader.RegisterPlatform = RegisterPlatformDependencies;
            loader.LoadAllModulesSync();

            // The phone's side of the watch link, and this device's push registration.
            Locator.Get<CyleRa.Compete.WatchApp.Core.Interfaces.IWatchAppService>().Initialize();
            System.Threading.Tasks.Task.Run(() => Locator.Get<CyleRa.Compete.Services.NotificationsService.IPushService>().RegisterToken(Firebase.Iid.FirebaseInstanceId.Instance.Token));
        }

        private static void RegisterPlatformDependencies()
        {
            Locator.RegisterType<Cylera.Mobile.Services.Common.MessageHandler.INetworkStatusProvider, NetworkStatusProvider>(LifetimeManagers.SingletonTypeManager);
            Locator.RegisterType<IAlertPresenter, AlertPresenter>(LifetimeManagers.SingletonTypeManager);
            Locator.RegisterType<IReviewAppPresenter, ReviewAppPresenter>(LifetimeManagers.SingletonTypeManager);
            Locator.RegisterType<IDeviceInfoService, DroidDeviceInfoService>(LifetimeManagers.SingletonTypeManager);
            Locator.RegisterType<IRoundStartController, RoundStartController>(LifetimeManagers.SingletonTypeManager);
            Locator.RegisterType<IAppIntroScreenService, AppIntroScreenServiceDroid>(LifetimeManagers.SingletonTypeManager);
            Locator.RegisterType<IDeviceLocationManager, DroidDeviceLocationManager>(LifetimeManagers.SingletonTypeManager);
            Locator.RegisterType<IDeviceMovementManager, DroidDeviceMovementManager>(LifetimeManagers.SingletonTypeManager);
            Locator.RegisterType<IDeviceAltimeterManager, DroidDeviceAltimeterManager>(LifetimeManagers.SingletonTypeManager);
            Locator.RegisterType<IPlatformService, PlatformService>(LifetimeManagers.SingletonTypeManager);
            Locator.RegisterType<IAnalyticsService, AnalyticsService>(LifetimeManagers.SingletonTypeManager);
            Locator.RegisterType<IPrivacyService, PrivacyService>(LifetimeManagers.SingletonTypeManager);
            Locator.RegisterType<IAnalyticsDebugLogsService, AnalyticsDebugLogsService>(LifetimeManagers.SingletonTypeManager);
            Locator.RegisterType<CyleRa.Compete.Services.RemoteConfig.IRemoteConfigService, Services.Configs.RemoteConfigService>(LifetimeManagers.SingletonTypeManager);
            Locator.RegisterType<CyleRa.Compete.Services.Wearables.Interfaces.IXPCSessionService, Services.Wearables.WatchSessionService>(LifetimeManagers.SingletonTypeManager);
            Locator.RegisterType<CyleRa.Mobile.Salesforce.Providers.IMarketingCloudSubscriberKeyProvider, CyleRa.Mobile.Salesforce.Droid.Providers.MarketingCloudSubscriberKeyProvider>(LifetimeManagers.SingletonTypeManager);
            Locator.RegisterInstance<IAuthDataContainer>(new AuthDataContainer(DataPolicy.Default), LifetimeManagers.SingletonInstanceManager);
        }
    }
}
