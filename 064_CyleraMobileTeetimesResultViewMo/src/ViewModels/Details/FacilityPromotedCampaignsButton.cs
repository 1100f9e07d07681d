/*
 * Models the button for available promoted campaigns: a title to display and an action supplied at
 * construction. PromotedCampaignAvailableClicked runs that action only when it is not null.
 * Subclasses can override both members or replace the protected action.
 */
using System;

namespace Cylera.Mobile.TeetimesResult.ViewModels.ViewModels.Details
{
    public class FacilityPromotedCampaignsButton
    {
        protected Action onPromotedCampaignAvailableClicked;
        public virtual string PromoAvailableViewTitle { get; set; }

        public FacilityPromotedCampaignsButton(string promoAvailableViewTitle, Action onPromotedCampaignAvailableClicked)
        {
            PromoAvailableViewTitle = promoAvailableViewTitle;
            this.onPromotedCampaignAvailableClicked = onPromotedCampaignAvailableClicked;
        }

        public virtual void PromotedCampaignAvailableClicked()
        {
            onPromotedCampaignAvailableClicked?.Invoke();
        }
    }
}
