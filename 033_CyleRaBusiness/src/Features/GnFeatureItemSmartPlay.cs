using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.Business.Services.AppConfig;
using CyleRa.Business.Services.SmartPlay;

namespace CyleRa.Business.Features
{
    /// <summary>
    /// Smart play specific gnfeature item. Contains rule for determining whether or not
    /// a SmartPlay should be considered active.
    /// 
    /// All new methods should be preceded by SmartPlayUtil.IsSmartPlayEnabled.
    /// This is to ensure that smartplay is enabled.
    /// </summary>
    public class GnFeatureItemSmartPlay : GnFeatureItemAuthRequired
    {
        protected bool isAuthenticationReq;

        public GnFeatureItemSmartPlay(int index, GnFeatureType type, GnFeatureZone zone, bool isAuthenticationReq = false, string title = "",
         bool isTagRestricted = false, List<string> restrictedTags = null)
            : base(index, type, zone, title, isTagRestricted, restrictedTags)
        {
            this.isAuthenticationReq = isAuthenticationReq;
        }

        public override async Task<bool> IsActiveAsync()
        {
            try
            {
                // Waits for remote config before reading the SmartPlay flag.
                await AppConfigService.Shared.WaitForConfigLoad();

                bool isEnabled = SmartPlayUtil.IsSmartPlayEnabled;

                // Sign-in is checked only outside the tab zone. In the tab zone, or when
                // authentication isn't required, the SmartPlay flag alone decides.
                if (isEnabled && isAuthenticationReq && Zone != GnFeatureZone.TabZone)
                {
                    return await base.IsActiveAsync();
                }

                return isEnabled;
            }
            catch (Exception ex)
            {
                CyleRa.Business.Service.ExceptionService.LogException(ex, nameof(GnFeatureItemSmartPlay));
            }

            // Any failure, including the config wait, is logged and the item reports inactive.
            return false;
        }
    }
}
