using System.Collections.Generic;
using System.Linq;
using Cylera.Mobile.Services.IoC;
using Cylera.Mobile.TeetimesResult.Models;
using Cylera.Mobile.TeetimesResult.Providers;

namespace Cylera.Mobile.TeetimesResult.ViewModels.Utils
{
    /// <summary>
    /// The badges a facility summary shows, in the order they are laid out.
    /// </summary>
    public static class BadgeUtil
    {
        private static readonly BadgeType[] LayoutOrder =
        {
            BadgeType.FeaturedData,
            BadgeType.TopPick,
            BadgeType.PrivateData,
            BadgeType.PerksData,
            BadgeType.SmartPlayData,
            BadgeType.PromoDeal,
            BadgeType.LimitedTimeOffer
        };

        public static bool IsBadgeVisible(ItemSummaryResult item, BadgeType badge)
        {
            switch (badge)
            {
                case BadgeType.FeaturedData:
                    return item.IsFeatured;
                case BadgeType.TopPick:
                    return item.IsTopPick;
                case BadgeType.PrivateData:
                    return item.IsPrivate;
                case BadgeType.PerksData:
                    return item.IsGPBadgeVisible;
                case BadgeType.SmartPlayData:
                    return item.IsSmartPlay;
                case BadgeType.PromoDeal:
                    return item.HasPromotedCampaign;
                case BadgeType.LimitedTimeOffer:
                    return item.IsHotDeal;
                default:
                    return false;
            }
        }

        public static IList<BadgeType> GetAllVisibleBadges(ItemSummaryResult item)
        {
            return item == null ? new List<BadgeType>() : LayoutOrder.Where(badge => IsBadgeVisible(item, badge)).ToList();
        }

        public static string GetBadgeText(BadgeType badge)
        {
            switch (badge)
            {
                case BadgeType.FeaturedData:
                    return TeetimesResultResources.FeaturedText;
                case BadgeType.TopPick:
                    return TeetimesResultResources.TopPickText;
                case BadgeType.PrivateData:
                    return TeetimesResultResources.PrivateAccessText;
                case BadgeType.SmartPlayData:
                    return TeetimesResultResources.MobileCheckInText;
                case BadgeType.PromoDeal:
                    return TeetimesResultResources.OfferAvailableText;
                case BadgeType.LimitedTimeOffer:
                    return TeetimesResultResources.HotDealText;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// The perks badge image, when the tee-time summary shows item badges.
        /// </summary>
        public static bool TryGetBadgeURL(out string badgeImageUrl)
        {
            var summary = ServiceLocator.Get<IConfigurationProvider>()?.TeetimeSummary;
            badgeImageUrl = summary?.IsItemBadgeEnabled == true ? summary.BadgeImageUrl : null;
            return !string.IsNullOrWhiteSpace(badgeImageUrl);
        }
    }
}
