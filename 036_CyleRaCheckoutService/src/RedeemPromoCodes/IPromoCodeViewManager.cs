/*
 * Callbacks a promo code screen provides: UI-thread dispatch, errors and busy state, and reloading
 * the eligible codes card. It also covers opening, refreshing and closing the selector sheet,
 * applying or removing codes, and a zero-total dialog.
 */
using System;
using System.Collections.Generic;
using CyleRa.Checkout.Model.RedeemPromoCodes;

namespace CyleRa.Checkout.Service.RedeemPromoCodes
{
    public interface IPromoCodeViewManager
    {
        void InvokeActionOnUiThread(Action action);
        void OnError(Exception ex);
        void ReloadCheckoutEligiablePromoCodesCardView(CheckoutEligiblePromoCodesCardView checkoutEligiablePromoCodesCardView);
        void PresentPromoSelectorBottomSheet(PromoSelectorView promoSelectorModal);
        void RefreshPromoSelectorView(List<EligiblePromoCode> eligiblePromoCodes, string discountAmount, string amountDue);
        void ApplyPromoCode(string selectedPromoCode);
        void RemovePromoCode(List<string> selectedPromoCodeList);
        void ClosePromoSelectorBottomSheet();
        void ShowTotalDueIsZeroDialog(string promoCode, string totalDueIsZero);
        void IsBusy(bool isBusy);
    }
}
