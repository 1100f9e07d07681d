/*
 * Contract between a tee-time checkout screen and its handler. The screen raises events to start
 * final checkout, fetch the invoice and purchase, then receives results, exceptions or a failed
 * CheckoutPrecondition. Present methods show split payment, delayed payment, bay group limits and
 * an SCA redirect URL.
 */
using System;
using CyleRa.Checkout.Model.Invoice;

namespace CyleRa.Checkout.Service.Presenter
{
	public interface ITeeTimeCheckoutPresenter
	{
		void UpdateLoadingUi();

		void UpdateActionUi();

        void OnException(Exception exception, string badPromoCode = "");

		void OnCheckoutPreconditionFail(CheckoutPrecondition precondition);

		event EventHandler InitializeFinalCheckout;
		void OnInitializeFinalCheckoutException(Exception e);

		event EventHandler<CheckoutInvoiceEventArgs> QueryCheckoutInvoice;
		void OnQueryCheckoutInvoiceResult(TeeTimeInvoice invoice, bool isVipCheckout = false);

		void PresentSplitPaymentNotEnabled();
		void PresentSplitPaymentOverlay();
		void PresentDelayedPaymentDetails();
		void PresentBayReservationDetails(int groupSizeLimit);
		void PresentSCARedirect(string url);

		event EventHandler<TeeTimeProductPurchaseEventArgs> OnPurchase;
		void OnPurchaseException(Exception e);

		void ContinueToConfirmation();

		void SendCustomerOptInElection();
	}
}
