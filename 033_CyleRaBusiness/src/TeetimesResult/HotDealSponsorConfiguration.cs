using Cylera.Mobile.TeetimesResult.Providers;
using CyleRa.Business.Services.AppConfig;

namespace CyleRa.Business.TeetimesResult
{
    /// <summary>
    /// Gets the sponsor configs from remote config
    /// </summary>
    public class HotDealSponsorConfiguration : IHotDealSponsorConfiguration
    {
        /// <summary>
        /// Read from the remote config on every access, so a replaced Configs value is picked up
        /// without recreating this object.
        /// </summary>
        public string ImageUrl => AppConfigService.Configs.HotDealSponsorConfig.ImageUrl;

        public bool IsEnabled => AppConfigService.Configs.HotDealSponsorConfig.IsEnabled;
    }
}
