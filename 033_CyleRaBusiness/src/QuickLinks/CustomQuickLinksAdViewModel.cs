/*
 * Configures a sponsor ad web view for one of several app locations. The location given to the
 * constructor picks three values: the analytics view name, the data key, and the data path written
 * into the device data. GetConfigAsync takes the base config and overwrites its DataUrl with that
 * path. The path comes from remote app config when it is present, and otherwise from a built-in
 * relative path.
 */
using System;
using System.Threading.Tasks;
using CyleRa.Business.Services.AppConfig;
using SolreZo.AppConfig;

namespace CyleRa.Business.QuickLinks
{
    public class CustomQuickLinksAdViewModel : BaseCustomQuickLinksWebViewModel
    {
        /// <summary>
        /// Fixed at construction and read by every switch below, so a subclass can change behaviour
        /// per location by overriding the three Get...String methods.
        /// </summary>
        protected QuickLinkLocations quickLinkLocation;
        public override string ViewName => GetViewNameString();

        protected override string DataKey => GetDataKeyString();

        /// <summary>
        /// Both config properties re-read AppConfigService.Configs on each access and give null
        /// when no configs are loaded, which sends GetDataUrlString to its fallback paths.
        /// </summary>
        protected CheckoutConfig CheckOutConfig => AppConfigService.Configs?.Checkout;

        protected QuickLinksWebConfig QuickLinksConfig => AppConfigService.Configs?.QuicklinksConfig;

        public CustomQuickLinksAdViewModel(IQuickLinksWebViewManager viewManager, QuickLinkLocations quickLinkLocation) : base(viewManager)
        {
            this.quickLinkLocation = quickLinkLocation;
        }

        protected override async Task<IQuickLinksConfig> GetConfigAsync()
        {
            IQuickLinksConfig config = await base.GetConfigAsync();

            // DataUrl is only replaced when the base returned a config with device data; a null
            // config is passed through unchanged.
            if (config?.Data != null)
            {
                config.Data.DataUrl = GetDataUrlString();
            }

            return config;
        }

        protected virtual string GetViewNameString()
        {
            switch (quickLinkLocation)
            {
                case QuickLinkLocations.Rewards:
                    return "Sponsors - Rewards";
                case QuickLinkLocations.MoreMenu:
                    return "Sponsors - More Menu";
                case QuickLinkLocations.CourseDetails:
                    return "Sponsors - Course Details";
                case QuickLinkLocations.CourseFilters:
                    return "Sponsors - Course Filters";
                case QuickLinkLocations.GeoSearchAndMapFilters:
                    return "Sponsors - Geo Search And Map Filter";
                // Any location not listed, ReservationConfirmation included, gets the reservation
                // confirmation label.
                default:
                    return "Sponsors - Reservation Confirmation";
            }
        }

        protected virtual string GetDataKeyString()
        {
            switch (quickLinkLocation)
            {
                case QuickLinkLocations.Rewards:
                    return "rewardDataKey";
                case QuickLinkLocations.MoreMenu:
                    return "moreMenuDataKey";
                case QuickLinkLocations.CourseDetails:
                    return "courseDetailsDataKey";
                case QuickLinkLocations.CourseFilters:
                    return "courseFiltersDataKey";
                case QuickLinkLocations.GeoSearchAndMapFilters:
                    return "geoSearchAndMapFiltersDataKey";
                // ReservationConfirmation and the default branch give the same key, so unlisted
                // locations share the reservation confirmation data.
                case QuickLinkLocations.ReservationConfirmation:
                    return "sponsorsDataKey";
                default:
                    return "sponsorsDataKey";
            }
        }

        protected virtual string GetDataUrlString()
        {
            switch (quickLinkLocation)
            {
                case QuickLinkLocations.Rewards:
                    // Rewards reads its path from the checkout config, not the quick links config,
                    // matching CustomQuickLinksRewardsViewModel; with Configs null this returns
                    // the built-in rewards path.
                    return CheckOutConfig?.RewardsSectionDataPath ?? "rewards/rewards-gn-us-qa.json";
                case QuickLinkLocations.MoreMenu:
                    return this.QuickLinksConfig?.MoreMenuAdSectionDataPath ?? "ads/more-menu/PROD-ads-gn-us-more-menu.json";
                case QuickLinkLocations.CourseDetails:
                    return this.QuickLinksConfig?.CourseDetailsAdSectionDataPath ?? "ads/course-details/PROD-ads-gn-us-course-details.json";
                case QuickLinkLocations.CourseFilters:
                    return this.QuickLinksConfig?.CourseFiltersAdSectionDataPath ?? "ads/course-filters/PROD-ads-gn-us-course-filters.json";
                case QuickLinkLocations.GeoSearchAndMapFilters:
                    return this.QuickLinksConfig?.GeoMapFiltersAdSectionDataPath ?? "ads/geo-map-filters/PROD-ads-gn-us-geo-map-filters.json";
                case QuickLinkLocations.ReservationConfirmation:
                    return CheckOutConfig?.AdSectionDataPath ?? "ads/reservation-confirmation/PROD-ads-gn-us-reservation-confirmation.json";
                default:
                    return CheckOutConfig?.AdSectionDataPath ?? "ads/reservation-confirmation/PROD-ads-gn-us-reservation-confirmation.json";
            }
        }
    }
}
