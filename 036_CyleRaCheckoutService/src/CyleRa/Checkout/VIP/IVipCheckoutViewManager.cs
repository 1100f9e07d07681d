using System;
using System.Collections.Generic;
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Checkout.Model.Order;
using CyleRa.Checkout.Model.OrderProduct;

namespace CyleRa.Checkout.VIP
{
    /// <summary>
    /// The membership checkout screen.
    /// </summary>
    public interface IVipCheckoutViewManager : IBaseVipAccountPaymentViewManager
    {
        void OnInitialized();
        void OnNotAuthenticated();
        void OnAlreadyVipUser();
        void OnNotEligibleForVip();
        void OnProductInformationReceived(ProductInformation productInformation);
        void OnProductInvoiceReceived(ProductInvoice productInvoice);
        void OnPromoCodeOperationSuccess();
        void OnPromoCodeOperationError(Exception error, IList<string> failedPromoCodes);
        void OnRewardsDataUpdated();
        void OnRewardsDataError(Exception error);
        void OnValidationSuccess();
        void OnValidationFailed(IList<VipCheckoutValidationError> errors, IList<VipCheckoutInputField> fields);
        void IsPurchasing(bool isPurchasing);
        void OnPurchaseSuccess(ProductInformation productInformation, PurchaseDetail purchaseDetail, ProductInformationPrice productInformationPrice);
        void OnPurchaseFailed(Exception e);
        void ShowApplyPromoCode();
        void ShowPaymentOptions();
        void ShowTermsAndConditions();
        void ShowGiftCard();
        void ShowAccountCredit();
        void TrackAppliedLoyalty();
        void ShowApplyDiscountPopUp(string rewardsAndPromoCodesTitle, string rewardsAndPromoCodesDescription, string rewardsAndPromoCodesApplyBtn, string rewardsAndPromoCodesCancelBtn, Action applyOrUnapplyRewards);
        void AskForConfirmation(string askForRemovePromoCodeTitle, string askForRemovePromoCodeDescription, string askForRemovePromoCodeOkBtn, string askForRemovePromoCodeCancelBtn, bool delete, Action unapply);
    }
}
