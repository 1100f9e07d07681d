/*
 * Exposes the filters sponsor image URL and enabled flag. Each access reads the current app config
 * again, so values can change between reads.
 */
using Cylera.Mobile.TeetimesResult.Providers;
using CyleRa.Business.Services.AppConfig;

namespace CyleRa.Business.TeetimesResult
{
    /// <summary>
    /// Gets the sponsor configs from remote config
    /// </summary>
    public class FilterSponsorConfiguration : IFilterSponsorConfiguration
    {
        public string ImageSponsorUrl => AppConfigService.Configs.FiltersSponsorConfig.SponsorImageUrl;

        public bool IsEnabled => AppConfigService.Configs.FiltersSponsorConfig.IsEnabled;
    }
}
