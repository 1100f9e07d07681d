/*
 * Exposes the alternate tee-time settings by reading AppConfigService.Configs on every property
 * access, so a reloaded configuration is seen without caching.
 */
using SolreZo.AppConfig;
using CyleRa.Business.Services.AppConfig;
using Cylera.Mobile.TeetimesResult.Models;
using Cylera.Mobile.TeetimesResult.Providers;

namespace CyleRa.Business.Services.TeetimesResult
{
    public class AlternateTeeTimeConfiguration : IAlternateTeeTimeConfiguration
    {
        protected AlternateTeetimeConfig Config
        {
            get => AppConfigService.Configs.AlternateTeetimeConfig;
        }
        public bool IsEnabled => Config.IsEnabled;

        public string OverrideLabel => Config.OverrideLabel;
    }
}
