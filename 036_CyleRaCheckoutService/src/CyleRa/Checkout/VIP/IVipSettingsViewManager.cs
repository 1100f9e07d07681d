using System;
using CyleRa.Checkout.Model.Invoice;

namespace CyleRa.Checkout.VIP
{
    /// <summary>
    /// The membership settings screen.
    /// </summary>
    public interface IVipSettingsViewManager : IBaseVipAccountPaymentViewManager
    {
        void OnInitialized();
        void OnNotAuthenticated();
        void OnNotVipUser();
        void OnProductInvoiceReceived(ProductInvoice productInvoice);
        void OnAutomaticRenewalChangeSuccess();
        void OnAutomaticRenewalChangeFailed(Exception e);
        void ShowAutoRenewalCancellationModal();
        void ShowCancellationPolicy();
        void ShowPaymentOptions();
        void CallVipCustomerService();
    }

    /// <summary>
    /// The membership settings screen for the plan the user holds.
    /// </summary>
    public interface IAutoVipSettingsViewManager : IVipSettingsViewManager, IBaseAutoVipProductSelectViewManager
    {
    }
}
