/*
 * Feature item whose active state comes only from the GolfClubTradeIn section of the loaded app
 * config.
 */
using System;
using System.Threading.Tasks;
using CyleRa.Business.Service;
using CyleRa.Business.Services.AppConfig;
using SolreZo.AppConfig;

namespace CyleRa.Business.Features
{
    /// <summary>
    /// TradeIn specific gnfeature item.
    /// This is need since TradeIn active status is controlled by RemoteConfig
    /// </summary>
    public class GnFeatureItemTradeIn : GnFeatureItemBase
    {
        /// <summary>
        /// Read on every access. It is null when Configs or its GolfClubTradeIn section is absent.
        /// </summary>
        public GolfClubTradeInConfig Config => AppConfigService.Configs?.GolfClubTradeIn;

        public GnFeatureItemTradeIn(int index, GnFeatureType type, GnFeatureZone zone, string title = "") : base(index, type, zone, title)
        {
        }

        public override async Task<bool> IsActiveAsync()
        {
            try
            {
                // Waits for the config to load before reading it. A missing section counts as
                // disabled, and any exception, including one from the wait, is logged and reported
                // as inactive.
                await AppConfigService.Shared.WaitForConfigLoad();

                bool isEnabled = Config?.IsEnabled ?? false;

                return isEnabled;
            }
            catch (Exception ex)
            {
                ExceptionService.LogException(ex, nameof(GnFeatureItemTradeIn));
            }

            return false;
        }
    }
}
