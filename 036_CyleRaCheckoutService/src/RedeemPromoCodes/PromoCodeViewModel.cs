using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CyleRa.Checkout.Model;
using CyleRa.Checkout.Model.RedeemPromoCodes;
using CyleRa.Checkout.Service.Manager;
using CyleRa.Checkout.Service.Util;

namespace CyleRa.Checkout.Service.RedeemPromoCodes
{
    /// <summary>
    /// The promo code box of the tee time checkout and its selector sheet: it lists the codes the
    /// golfer may redeem and hands the chosen ones to the view, which asks for a new invoice.
    /// </summary>
    public class PromoCodeViewModel
    {
        protected readonly IPromoCodeViewManager viewManager;
        protected readonly TeeTimeCheckoutManager checkoutManager;
        protected IList<PromoCode> listOfAllUserPromos;
        protected readonly List<string> failedPromoCodes = new List<string>();

        public PromoCodeViewModel(IPromoCodeViewManager viewManager, TeeTimeCheckoutManager checkoutManager)
        {
            this.viewManager = viewManager;
            this.checkoutManager = checkoutManager;
        }

        /// <summary>
        /// The codes on the current invoice.
        /// </summary>
        protected virtual IList<string> AppliedPromoCodes =>
            checkoutManager?.CheckoutData?.FinalCheckoutInvoice?.SplitPromoCodes() ?? new List<string>();

        public virtual void Init()
        {
            Task.Run(LoadCheckoutItemsAsync);
        }

        protected virtual async Task LoadCheckoutItemsAsync()
        {
            try
            {
                await GetEligiblePromoCodesAsync();
                LoadCheckoutEligiblePromoCodesCardView();
            }
            catch (Exception ex)
            {
                OnError(ex);
            }
        }

        protected virtual async Task GetEligiblePromoCodesAsync()
        {
            listOfAllUserPromos = await checkoutManager.GetEligiblePromoCodesAsync() ?? new List<PromoCode>();
        }

        /// <summary>
        /// Shows the box with the number of codes applied, or else the number that could be; with
        /// neither the box is removed.
        /// </summary>
        public virtual void LoadCheckoutEligiblePromoCodesCardView()
        {
            var appliedCount = AppliedPromoCodes.Count;
            var eligibleCount = listOfAllUserPromos?.Count ?? 0;

            CheckoutEligiblePromoCodesCardView cardView = null;
            if (appliedCount > 0 || eligibleCount > 0)
            {
                var body = appliedCount > 0
                    ? RedeemPromoCodesResource.GetFormattedAppliedPromoCodeMessage(appliedCount)
                    : RedeemPromoCodesResource.GetFormattedAvaliablePromoCodeMessage(eligibleCount);
                cardView = new CheckoutEligiblePromoCodesCardView(RedeemPromoCodesResource.PromoBoxAndBottomSheetTitle, body,
                    RedeemPromoCodesResource.Redeem, () => PresentPromoSelectorBottomSheet(NewPromoSelectorView()));
            }

            viewManager?.InvokeActionOnUiThread(() => viewManager.ReloadCheckoutEligiablePromoCodesCardView(cardView));
        }

        protected virtual PromoSelectorView NewPromoSelectorView()
        {
            return new PromoSelectorView(RedeemPromoCodesResource.PromoBoxAndBottomSheetTitle,
                RedeemPromoCodesResource.ReturnToCheckout, () => viewManager?.ClosePromoSelectorBottomSheet(),
                RedeemPromoCodesResource.RemoveAll, () => AddOrRemoveSelectedPromoCode(true),
                checkoutManager?.CheckoutData?.AreFeesWaived == false);
        }

        protected virtual void PresentPromoSelectorBottomSheet(PromoSelectorView promoSelectorModal)
        {
            viewManager?.InvokeActionOnUiThread(() => viewManager.PresentPromoSelectorBottomSheet(promoSelectorModal));
        }

        /// <summary>
        /// Refreshes the selector with the codes, each marked selected when it is on the invoice,
        /// and the discount and amount due of the current invoice.
        /// </summary>
        public virtual void RefreshPromoSelectorView(decimal dueNow, decimal totalDiscounts)
        {
            var currencyCode = checkoutManager?.CheckoutData?.GetDisplayInvoice()?.CurrencyCode ?? TeeTimeCheckoutFlowResource.DefaultCurrencyCode;
            var applied = AppliedPromoCodes;
            var eligiblePromoCodes = (listOfAllUserPromos ?? new List<PromoCode>())
                .Select(promo =>
                {
                    var isSelected = applied.Contains(promo.Code);
                    return new EligiblePromoCode(!failedPromoCodes.Contains(promo.Code), promo.ShortDescription, string.Empty, promo.Code,
                        RedeemPromoCodesResource.PromoCodeExpiration(promo.ExpirationDate),
                        () => AddOrRemoveSelectedPromoCode(false, promo.Code, !isSelected), isSelected);
                })
                .ToList();

            viewManager?.InvokeActionOnUiThread(() => viewManager.RefreshPromoSelectorView(eligiblePromoCodes,
                FormatMoneyUtil.Format(currencyCode, totalDiscounts), FormatMoneyUtil.Format(currencyCode, dueNow)));
        }

        /// <summary>
        /// Adds or removes one code, or removes all codes on the invoice.
        /// </summary>
        public virtual void AddOrRemoveSelectedPromoCode(bool removeAll, string selectedPromoCode = "", bool adding = true)
        {
            if (removeAll)
            {
                var applied = AppliedPromoCodes.ToList();
                if (applied.Count > 0)
                {
                    viewManager?.RemovePromoCode(applied);
                }
                return;
            }

            if (string.IsNullOrWhiteSpace(selectedPromoCode))
            {
                return;
            }

            if (adding)
            {
                failedPromoCodes.Remove(selectedPromoCode);
                viewManager?.ApplyPromoCode(selectedPromoCode);
            }
            else
            {
                viewManager?.RemovePromoCode(new List<string> { selectedPromoCode });
            }
        }

        /// <summary>
        /// A code the invoice refused is shown as not redeemable.
        /// </summary>
        public virtual void FailedCode(string promoCode)
        {
            if (!string.IsNullOrWhiteSpace(promoCode) && !failedPromoCodes.Contains(promoCode))
            {
                failedPromoCodes.Add(promoCode);
            }
        }

        public virtual void GetTotalDueIsZeroDialog()
        {
            viewManager?.ShowTotalDueIsZeroDialog(RedeemPromoCodesResource.NoMorePromoCodesCanBeAdded, RedeemPromoCodesResource.TotalDueEqualsZero);
        }

        protected virtual void OnError(Exception ex)
        {
            viewManager?.InvokeActionOnUiThread(() => viewManager.OnError(ex));
        }
    }
}
