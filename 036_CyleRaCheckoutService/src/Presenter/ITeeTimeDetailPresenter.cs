using System;
using CyleRa.Checkout.Model.Invoice;

namespace CyleRa.Checkout.Service.Presenter
{
    /// <summary>
    /// Callbacks and events for the tee-time detail screen before checkout.
    /// </summary>
    public interface ITeeTimeDetailPresenter
	{
		void UpdateLoadingUi();
		void UpdateActionUi();

        /// <summary>
        /// Player count taken from the screen to build the invoice request.
        /// </summary>
        int GetPlayerCount();
        void OnAlternateTeeTimeException(Exception exception);
		void OnException(Exception exception);

		event EventHandler<TeeTimeDetailInvoiceEventArgs> QueryInvoice;
		void OnQueryInvoiceResult(TeeTimeInvoice invoice);

        // If the presenter returns false the view should proceed as if the alternate offer had been accepted
        bool PresentAlternateTeeTimeOffer(TeeTimeInvoice alternateInvoice);

        void PresentSplitPaymentNotEnabled();
        void PresentSplitPaymentOverlay();

		event EventHandler<AlternateOfferActionEventArgs> OnAlternateTeeTimeOfferAction;

        event EventHandler OnContinueToCheckout;
        void ContinueToCheckout();
	}
}
