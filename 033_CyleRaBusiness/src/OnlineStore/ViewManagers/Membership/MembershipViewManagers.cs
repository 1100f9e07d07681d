using CyleRa.Business.CyleraAPI.Models.Products;
using CyleRa.Checkout.Service.Presenter;
using System;
using CyleRa.Business.Common;
using CyleRa.Business.OnlineStore.ViewModels.Membership;
using CyleRa.Checkout.Model.PayOption;

namespace CyleRa.Business.OnlineStore.ViewManagers.Membership
{
    /// <summary>
    /// The list of memberships a course sells.
    /// </summary>
    public interface IMembershipsViewManager : IBaseViewManager
    {
        void OpenDetails(MembershipInfoViewModel itemClicked);
        void ToggleNoMembershipsMessage(bool showMessage);
    }

    /// <summary>
    /// The membership checkout screen.
    /// </summary>
    public interface IMembershipCheckoutViewManager : IBaseViewManager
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
    /// The membership purchase confirmation screen.
    /// </summary>
    public interface IMembershipConfirmationViewManager : IBaseViewManager
    {
        void OnInitialized();
        void OnNotAuthenticated();
    }
}
