using System.Collections.Generic;
using Cylera.Mobile.TeetimesResult.Providers;
using CyleRa.Mobile.Models.DataContracts;

namespace Cylera.Mobile.TeetimesResult.ViewModels.Utils
{
    public static class TeetimeBadgeUtil
    {
        /// <summary>
        /// A private course shows the private-course badge when that feature is on; other courses
        /// show the tee-time summary badge when item badges are on; else no badge.
        /// </summary>
        public static string GetBadgeImageUrl(IList<FacilityTag> tags, IConfigurationProvider config)
        {
            if (config?.PrivateCourse?.IsEnabled == true && tags.ContainsTag(FacilityTags.Private))
            {
                return config.PrivateCourse.BadgeImageUrl;
            }

            return config?.TeetimeSummary?.IsItemBadgeEnabled == true ? config.TeetimeSummary.BadgeImageUrl : null;
        }

        public static string GetBadgeImageUrl(FacilitySummaryListItem item, IConfigurationProvider config) => GetBadgeImageUrl(item?.FacilityTags, config);

        public static string GetBadgeImageUrl(this FacilityDetail facility, IConfigurationProvider config) => GetBadgeImageUrl(facility?.FacilityTags, config);
    }
}
