/*
 * Reads the VIP landing page's primary action text and hex color from app config, giving null
 * while the configs or their Vip section are absent.
 */
using CyleRa.Business.Services.AppConfig;
using SolreZo.AppConfig;

namespace CyleRa.Business.Membership.Service
{
    public class VipLandingProvider : IVipLandingProvider
    {
        public VipConfig Config => AppConfigService.Configs?.Vip;

        public string PrimaryActionText => Config?.VipLandingPagePrimaryActionText;
        public string PrimaryActionHexColor => Config?.VipLandingPagePrimaryActionHexColor;
    }
}
