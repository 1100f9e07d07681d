using CyleRa.Business.CyleraAPI.Models.Products;
using CyleRa.Checkout.Service.Presenter;
using System;
using CyleRa.Business.Common;
using CyleRa.Business.OnlineStore.ViewModels.GiftCertificate;
using CyleRa.Checkout.Model.PayOption;
using CyleRa.Checkout.Service.Model;

namespace CyleRa.Business.OnlineStore.ViewManagers.GiftCertificate
{
    /// <summary>
    /// The amounts a gift certificate can be bought for: three preset values or one the buyer
    /// enters.
    /// </summary>
    public enum GiftCertificatePriceTier
    {
        CardValue1,
        CardValue2,
        CardValue3,
        CardValueCustom
    }

    /// <summary>
    /// What keeps a gift certificate from being bought.
    /// </summary>
    public enum PurchasePrecondition
    {
        InvalidPrice,
        MissingRecipientName,
        InvalidRecipientEmail,
        InvalidDeliveryDate
    }

    /// <summary>
    /// The list of gift certificates a course sells.
    /// </summary>
    public interface IGiftCertificatesViewManager : IBaseViewManager
    {
        void OpenDetails(GiftCertificateInfoViewModel itemClicked);
        void ToggleNoGiftCertificatesMessage(bool isNoGiftCertificates);
    }

    /// <summary>
    /// The screen where the buyer picks the amount, recipient and delivery date.
    /// </summary>
    public interface IGiftCertificateDetailsViewManager : IBaseViewManager
    {
        void SetActivePriceTier(GiftCertificatePriceTier cardValue);
        void OnFacilitySummaryUpdated(FacilitySummary facilitySummary);
        void OnDeliveryDateUpdated();
        void OnPurchasePreconditionFail(PurchasePrecondition failCondition);
    }

    /// <summary>
    /// The gift certificate checkout screen.
    /// </summary>
    public interface IGiftCertificateCheckoutViewManager : IBaseViewManager
    {
        void OnNotAuthenticated();
        void OnPaymentOptionReceived(CreditCardPaymentOption paymentOption);
        void ShowPaymentOptions();
        void UpdateLoadingUi();
        void UpdateActionUi();
        void OnException(Exception exception);
        void OnCheckoutPreconditionFail(CheckoutPrecondition precondition);
        void OnProductInvoiceReceived(ProductInvoice productInvoice);
        void ContinueToConfirmation();
    }

    /// <summary>
    /// The gift certificate purchase confirmation screen.
    /// </summary>
    public interface IGiftCertificateConfirmationViewManager : IBaseViewManager
    {
        void OnInitialized();
        void OnNotAuthenticated();
    }
}
