/*
 * Carries a list of promoted campaigns as a ResultWrapper, so the list travels with Error, Success
 * and StatusCode. IsEmpty is not derived from the list and stays false unless set.
 */
using System.Collections.Generic;

namespace Cylera.Mobile.TeetimesResult.ViewModels.ViewModels.Details
{
    public class FacilityPromotedCampaignListResults : ResultWrapper
    {
        public virtual List<FacilityPromotedCampaign> FacilityPromotedCampaignList { get; set; }

        public FacilityPromotedCampaignListResults(List<FacilityPromotedCampaign> facilityPromotedCampaignList)
        {
            FacilityPromotedCampaignList = facilityPromotedCampaignList;
        }
    }
}
