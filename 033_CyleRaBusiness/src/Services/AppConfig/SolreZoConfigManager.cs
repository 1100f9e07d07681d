/*
 * Akavache-backed config manager that stores configs in the given blob cache under a config
 * version and falls back to the static config.
 */
using Akavache;
using CyleRa.Business.Service;
using CyleRa.Mobile.RemoteConfigAkavache;
using SolreZo.AppConfig;
using System;
using System.Collections.Generic;

namespace CyleRa.Business.Services.AppConfig
{
    public class SolreZoConfigManager : RemoteConfigManagerAkavache<CyleRaConfig>
    {
        public SolreZoConfigManager(string configVersion, CyleRaConfig staticConfig, IBlobCache cache) : base(configVersion, staticConfig, cache) { }

        protected override void OnException(Exception ex)
        {
            // Akavache raises KeyNotFoundException when a key is absent from the cache, so cache
            // misses are not logged as errors.
            if (!(ex is KeyNotFoundException))
            {
                ExceptionService.LogException(ex, nameof(SolreZoConfigManager), nameof(OnException));
            }
        }
    }
}
