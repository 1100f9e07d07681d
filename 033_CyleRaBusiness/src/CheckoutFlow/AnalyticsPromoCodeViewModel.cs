/*
 * Adds analytics events to the promo code view model and counts the promo codes picked while the
 * eligible-promo selector sheet is showing. Presenting the sheet sets IsPromoSelectorBoxVisible,
 * AddOrRemoveSelectedPromoCode keeps the list in step with selections, and
 * ReportEligiblePromoBoxAppliedCodes sends the list's count.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.Checkout.Model.RedeemPromoCodes;
using CyleRa.Checkout.Service.Manager;
using CyleRa.Checkout.Service.RedeemPromoCodes;

namespace CyleRa.Business.CheckoutFlow
{
    public class AnalyticsPromoCodeViewModel : PromoCodeViewModel
    {
        public bool IsPromoSelectorBoxVisible { get; set; }
        /// <summary>
        /// May contain duplicates, and Remove drops only the first matching code.
        /// </summary>
        protected List<string> promosSelectedFromSelectorBox;
        
        public AnalyticsPromoCodeViewModel(IPromoCodeViewManager viewManager, TeeTimeCheckoutManager checkoutManager) 
            : base(viewManager, checkoutManager)
        {
            promosSelectedFromSelectorBox = new List<string>();
        }
        
        protected override void PresentPromoSelectorBottomSheet(PromoSelectorView promoSelectorModal)
        {
            base.PresentPromoSelectorBottomSheet(promoSelectorModal);

            // This class only ever sets the flag to true, so once the sheet has been shown, every
            // later addition is counted.
            IsPromoSelectorBoxVisible = true;
            AppAnalytics.OnEligiblePromoBoxTapped();
        }
        
        protected override async Task LoadCheckoutItemsAsync()
        {
            try
            {
                await GetEligiblePromoCodesAsync();
                // The visibility event fires only when at least one eligible promo was loaded; a
                // null list counts as none.
                if (listOfAllUserPromos?.Count > 0)
                {
                    AppAnalytics.OnEligiblePromoBoxIsVisible();
                }
                LoadCheckoutEligiblePromoCodesCardView();
            }
            catch (Exception ex)
            {
                OnError(ex);
            }
        }

        /// <summary>
        /// Example: with the box visible, a call with removeAll true and the default adding true
        /// first adds an empty string and then clears, leaving the list empty.
        /// </summary>
        public override void AddOrRemoveSelectedPromoCode(bool removeAll, string selectedPromoCode = "", bool adding = true)
        {
            base.AddOrRemoveSelectedPromoCode(removeAll, selectedPromoCode, adding);

            if (IsPromoSelectorBoxVisible)
            {
                if (adding)
                {
                    promosSelectedFromSelectorBox?.Add(selectedPromoCode);
                }
                else
                {
                    promosSelectedFromSelectorBox?.Remove(selectedPromoCode);
                }

                if (removeAll)
                {
                    promosSelectedFromSelectorBox?.Clear();
                }
            }
            else
            {
                // Removals are tracked even before the box is shown, so a code dropped anywhere
                // stops counting.
                if (!adding)
                {
                    promosSelectedFromSelectorBox?.Remove(selectedPromoCode);
                }
            }
        }

        public virtual void ReportEligiblePromoBoxAppliedCodes()
        {
            AppAnalytics.OnEligiblePromoBoxAppliedCodes(promosSelectedFromSelectorBox.Count);
        }
    }
}
