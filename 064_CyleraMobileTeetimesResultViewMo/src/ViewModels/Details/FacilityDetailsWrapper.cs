/*
 * Wraps a FacilityDetail and derives a badge image URL from it. The constructor only stores the
 * detail, so Initialize must run before BadgeImageUrl is filled. Until then the URL is null and
 * IsBadgeHidden is true, and it stays true for any blank or whitespace URL.
 */
using CyleRa.Mobile.Models.DataContracts;
using Cylera.Mobile.TeetimesResult.ViewModels.Utils;
using Cylera.Mobile.TeetimesResult.Providers;

namespace Cylera.Mobile.TeetimesResult.ViewModels.ViewModels.Details
{
    public class FacilityDetailsWrapper
    {
        public string BadgeImageUrl { get; protected set; }
        public bool IsBadgeHidden => string.IsNullOrWhiteSpace(BadgeImageUrl);
        public FacilityDetail FacilityDetail { get; protected set; }

        public FacilityDetailsWrapper(FacilityDetail facilityDetail)
        {
            FacilityDetail = facilityDetail;
        }

        /// <summary>
        /// Returns this so a call can be chained onto construction; subclasses change how the URL
        /// is built by overriding SetupBadgeImageUrl.
        /// </summary>
        public virtual FacilityDetailsWrapper Initialize(IConfigurationProvider configuration)
        {
           SetupBadgeImageUrl(configuration);
           return this;
        }

        protected virtual void SetupBadgeImageUrl(IConfigurationProvider configuration)
        {
            BadgeImageUrl = TeetimeBadgeUtil.GetBadgeImageUrl(FacilityDetail,configuration);
        }
    }
}
