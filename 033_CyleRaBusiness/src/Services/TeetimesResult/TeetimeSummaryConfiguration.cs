/*
 * Exposes the tee time summary badge settings by reading the app-wide config on every property
 * access, so callers see the current config object's values.
 */
namespace CyleRa.Business.Services.TeetimesResult
{
    using CyleRa.Business.Services.AppConfig;
    using SolreZo.AppConfig;
    using Cylera.Mobile.TeetimesResult.Providers;

    public class TeetimeSummaryConfiguration : ITeetimeSummaryConfiguration
    {
        protected TeetimeSummaryConfig Config => AppConfigService.Configs.TeetimeSummaryConfig;

        public bool IsItemBadgeEnabled => this.Config.IsItemBadgeEnabled;
        public string BadgeImageUrl => this.Config.BadgeImageUrl;
    }
}
