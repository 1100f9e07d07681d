/*
 * Supplies the membership ad screen with the presentation URL, background color and interstitial
 * base URL for one VIP product type, read from the app configuration. The product type comes from
 * the base constructor, and each getter picks the matching entry among the four LanreDor configs.
 * Config, UrlConfig, the product provider and the pop-up service are resolved again on every
 * access, so a config reload is seen on the next call. When the needed config section is missing,
 * the getters return an empty string rather than null.
 */
using CyleRa.Business.Services.Membership;
using CyleRa.Checkout.VIP;
using IMembershipPopUpService = CyleRa.Business.Services.Membership.IMembershipPopUpService;
using MembershipPopUpAction = CyleRa.Business.Services.Membership.MembershipPopUpAction;
using SolreZo.AppConfig;
using CyleRa.Business.Services.AppConfig;

namespace CyleRa.Business.Membership
{
    public class MembershipAdsViewModel : BaseMembershipAdsViewModel
    {
        protected override IVipProductProvider ProductProvider
            => Locator.Get<IVipProductProvider>();

        protected override IMembershipPopUpService VipPopUpService
            => Locator.Get<IMembershipPopUpService>();

        /// <summary>
        /// Null when the app configs or their VipIds section are not loaded; the getters below
        /// check this before use.
        /// </summary>
        protected VipIdsConfig Config => AppConfigService.Configs?.VipIds;
        protected VipUrlsConfig UrlConfig => AppConfigService.Configs?.VipUrls;

        public MembershipAdsViewModel(IBaseMembershipAdsViewManager viewManager, VipProductType productType)
            : base(viewManager, productType)
        {
        }

        public override string GetProductUrl()
        {
            var productPresentationUrl = string.Empty;
            if (Config == null)
                return productPresentationUrl;
            // A product type outside the four listed cases falls through and keeps the empty
            // string, so any other VipProductType yields "".
            switch (productType)
            {
                case VipProductType.LanreDorMonthly:
                    productPresentationUrl = Config.LanreDorMonthly.ProductPresentationUrl;
                    break;
                case VipProductType.LanreDorAnnual:
                    productPresentationUrl = Config.LanreDorAnnual.ProductPresentationUrl;
                    break;
                case VipProductType.LanreDorPlus:
                    productPresentationUrl = Config.LanreDorPlus.ProductPresentationUrl;
                    break;
                case VipProductType.LanreDorUpgrade:
                    productPresentationUrl = Config.LanreDorUpgrade.ProductPresentationUrl;
                    break;
            }

            return productPresentationUrl;
        }

        public override string GetInterstitialBaseUrl()
        {
            return UrlConfig?.BaseInterstitialUrl ?? string.Empty;
        }

        public override string GetProductBackgroundColor()
        {
            string backgroundColor = string.Empty;
            if (Config == null)
                return backgroundColor;
            // Same lookup as GetProductUrl but reading BackgroundColor; a null Config or an
            // unmatched type returns an empty string.
            switch (productType)
            {
                case VipProductType.LanreDorMonthly:
                    backgroundColor = Config.LanreDorMonthly.BackgroundColor;
                    break;
                case VipProductType.LanreDorAnnual:
                    backgroundColor = Config.LanreDorAnnual.BackgroundColor;
                    break;
                case VipProductType.LanreDorPlus:
                    backgroundColor = Config.LanreDorPlus.BackgroundColor;
                    break;
                case VipProductType.LanreDorUpgrade:
                    backgroundColor = Config.LanreDorUpgrade.BackgroundColor;
                    break;
            }
            return backgroundColor;
        }
    }
}
