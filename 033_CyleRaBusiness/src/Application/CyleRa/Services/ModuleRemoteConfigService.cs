using System;
using CyleRa.Business.Application.CyleRa.Interfaces;
using CyleRa.Business.Services.AppConfig;
using CyleRa.Business.Services.Geofence;

namespace CyleRa.Business.Application.CyleRa.Services
{
    /// <summary>
    /// Hands the loaded configuration to the modules that work from it: the SmartPlay geofences
    /// around the main facility (GeoFence and SmartPlay sections) are set again now, after each
    /// sign-in and whenever the configuration is loaded again.
    /// </summary>
    public class ModuleRemoteConfigService : IModuleRemoteConfigService
    {
        protected ISmartPlayCustomerInfoService SmartPlayCustomerInfoService => Locator.Get<ISmartPlayCustomerInfoService>();

        public virtual void Initialize()
        {
            SmartPlayCustomerInfoService.Initialize();
            SmartPlayCustomerInfoService.RefreshGeofences();
        }

        public virtual void SubscribeEvents()
        {
            AppConfigService.Shared.OnConfigLoadedEvent += OnConfigLoaded;
        }

        public virtual void UnsubscribeEvents()
        {
            AppConfigService.Shared.OnConfigLoadedEvent -= OnConfigLoaded;
        }

        protected virtual void OnConfigLoaded(object sender, EventArgs e) => SmartPlayCustomerInfoService.RefreshGeofences();
    }
}
