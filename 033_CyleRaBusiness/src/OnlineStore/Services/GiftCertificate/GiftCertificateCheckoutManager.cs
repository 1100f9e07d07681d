/*
 * Drives a gift certificate purchase for a UI presenter: a caller starts a flow with checkout
 * data, sets the presenter, queries an invoice, then purchases against it. Invoice queries and
 * purchases run on the thread pool and report back only through presenter callbacks, never through
 * return values. Two busy flags, one for the invoice query and one for the purchase, feed
 * IsLoading and IsUserActionAllowed, and each change to them asks the presenter to refresh its
 * loading and action UI. Failed preconditions become CheckoutPrecondition values sent to the
 * presenter, while other errors go to OnException.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using CyleRa.Business.CyleraAPI.Models;
using CyleRa.Business.CyleraAPI.Models.Products;

using CyleRa.Business.OnlineStore.Model;

using CyleRa.Business.OnlineStore.ViewManagers.GiftCertificate;
using CyleRa.Business.Store;
using CyleRa.Business.Store.Models;
using CyleRa.Business.Util;
using CyleRa.Checkout.Model.PayOption;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Model;
using CyleRa.Checkout.Service.Presenter;

namespace CyleRa.Business.OnlineStore.Services.GiftCertificate
{
    public class GiftCertificateCheckoutManager : IDisposable
    {
        /// <summary>
        /// Releases the token manager, which also serves as the lock object for storing invoice
        /// results.
        /// </summary>
        public virtual void Dispose()
        {
            serialCts.Dispose();
        }

        private bool _isQueryingCheckoutInvoice;
        private bool _isPurchasing;

        /// <summary>
        /// Called by both busy flag setters; with no presenter set this does nothing.
        /// </summary>
        protected void OnLoadingChange()
        {
            CheckoutPresenter?.UpdateLoadingUi();
            CheckoutPresenter?.UpdateActionUi();
        }

        public ProductCheckoutData CheckoutData { get; private set; }

        private IGiftCertificateCheckoutViewManager _checkoutPresenter;
        public IGiftCertificateCheckoutViewManager CheckoutPresenter
        {
            protected get
            {
                return _checkoutPresenter;
            }

            set
            {
                _checkoutPresenter = value;
            }
        }

        public bool IsPurchasing
        {
            get
            {
                return _isPurchasing;
            }

            protected set
            {
                _isPurchasing = value;
                OnLoadingChange();
            }
        }

        protected readonly SerialCancellationTokenManager serialCts = new SerialCancellationTokenManager();

        private readonly IPaymentManager _paymentManager;

        private readonly IGiftCertificatesStoreService _giftCertificateStoreService;

        public GiftCertificateCheckoutManager(IPaymentManager paymentManager, IGiftCertificatesStoreService giftCertificatesStoreService)
        {
            _paymentManager = paymentManager ?? throw new ArgumentNullException("paymentManager");

            _giftCertificateStoreService = giftCertificatesStoreService ?? throw new ArgumentNullException("giftCertificatesStoreService");
        }

        public void SetCheckoutPresenter(IGiftCertificateCheckoutViewManager checkoutPresenter)
        {

            CheckoutPresenter = checkoutPresenter ?? throw new ArgumentNullException("checkoutPresenter");
        }



        /// <summary>
        /// SetFacilitySummary and the purchase and invoice paths read CheckoutData without a null
        /// check, so this must run first.
        /// </summary>
        public void StartNewPurchaseFlow(ProductCheckoutData checkoutData)
        {
            CheckoutData = checkoutData ?? throw new ArgumentNullException("checkoutData");
        }

        public void SetFacilitySummary(FacilitySummary facilitySummary)
        {
            CheckoutData.Facility = facilitySummary;
        }


        /// <summary>
        /// Starts the purchase on the thread pool and returns at once; the outcome arrives through
        /// presenter callbacks, because OnPurchaseAsync catches failures itself.
        /// </summary>
        public virtual void PurchaseAsync(UserData userData, CreditCardPaymentOption paymentOption, bool isAgreeToTerms, string cvv = null)
            => Task.Run(() => OnPurchaseAsync(userData, paymentOption, isAgreeToTerms, cvv));

        protected virtual async Task OnPurchaseAsync(UserData userData, CreditCardPaymentOption paymentOption, bool isAgreeToTerms, string cvv = null)
        {
            // A purchase that already has an order just moves on to confirmation, so repeating the
            // action cannot buy twice.
            if (CheckoutData.IsPurchaseSuccessful())
            {
                CheckoutPresenter?.ContinueToConfirmation();
                return;
            }

            var invoice = CheckoutData.ProductInvoice;
            // CVV counts as required only when the resource flag is on and the wallet card with
            // the selected payment id asks for it; a missing manager, wallet or card yields false.
            var cvvIsRequired = TeeTimeCheckoutFlowResource.IsCvvRequired && _paymentManager?.Wallet?.GetCreditCard(CheckoutData.Payment.SelectedPaymentOptionId)?.IsCvvRequired == true;

            // If there is no invoice yet, or a query or purchase is in flight, the request is
            // dropped without telling the presenter.
            if (invoice == null || IsLoading())
            {
                return;
            }

            if (!isAgreeToTerms)
            {
                CheckoutPresenter?.OnCheckoutPreconditionFail(CheckoutPrecondition.MissingTeeTimePolicyAgreement);
                return;
            }

            // With CVV required, a value shorter than three characters, such as "12", fails here
            // before any payment work starts.
            if (CheckoutData.Payment.IsCreditCardSelected & cvvIsRequired && (string.IsNullOrWhiteSpace(cvv) || cvv.Length < 3))
            {
                CheckoutPresenter?.OnCheckoutPreconditionFail(CheckoutPrecondition.MissingCvv);
                return;
            }

            // Setting the flag blocks further purchases through IsLoading and refreshes the UI;
            // both the success path and the catch path clear it.
            IsPurchasing = true;

            try
            {
                // GetVerifiedPaymentAsync throws its precondition exceptions at the call itself,
                // but the call sits inside the try, so they reach the catch below.
                PaymentMethod paymentMethod = await GetVerifiedPaymentAsync(paymentOption, "USD", cvv);
                var orderConfirmation = await _giftCertificateStoreService.PurchaseGiftCertificateAsync(userData, invoice, paymentMethod);
                IsPurchasing = false;
                // Storing the order makes IsPurchaseSuccessful true, so any later purchase call
                // goes straight to confirmation.
                CheckoutData.ProductOrder = orderConfirmation;
                CheckoutPresenter?.ContinueToConfirmation();
            }
            catch (Exception e)
            {
                IsPurchasing = false;
                // Precondition failures get their own presenter callback; every other error goes
                // to the overridable OnException.
                if (e is CheckoutPreconditionException checkException)
                {
                    var failCondition = checkException.FailCondition;
                    CheckoutPresenter?.OnCheckoutPreconditionFail(failCondition);
                }
                else
                {
                    OnException(e);
                }
            }
        }

        protected virtual void OnException(Exception exception)
        {
            CheckoutPresenter?.OnException(exception);
        }

        /// <summary>
        /// Either an invoice query or a purchase counts as loading, and OnPurchaseAsync refuses to
        /// run while this is true.
        /// </summary>
        public bool IsLoading()
        {
            return IsQueryingCheckoutInvoice || IsPurchasing;
        }
        /// <summary>
        /// User actions stay enabled during an invoice query and are blocked only while purchasing.
        /// </summary>
        public bool IsUserActionAllowed()
        {
            return !IsPurchasing;
        }

        public bool IsQueryingCheckoutInvoice
        {
            get
            {
                return _isQueryingCheckoutInvoice;
            }

            protected set
            {
                _isQueryingCheckoutInvoice = value;
                OnLoadingChange();
            }
        }

        /// <summary>
        /// Runs the query on the thread pool and discards its PassFail; the invoice reaches callers
        /// through CheckoutData and OnProductInvoiceReceived.
        /// </summary>
        public virtual Task QueryCheckoutInvoice(UserData user, int facilityId, GiftCertificateData certificateData, bool forceQuery = false)
        {
            return Task.Run(async () =>
            {
                var invoice = await QueryCheckoutInvoiceImpl(user, facilityId, certificateData, forceQuery);
            });
        }

        /// <summary>
        /// On success the invoice is stored in CheckoutData, returned in PassFail.Data and sent to
        /// the presenter. On a service error the presenter gets the exception, and the PassFail
        /// carries it with no data. An OperationCanceledException yields a null result and leaves
        /// CheckoutData unchanged.
        /// </summary>
        protected virtual async Task<PassFail<ProductInvoice>> QueryCheckoutInvoiceImpl(UserData user, int facilityId, GiftCertificateData certificateData, bool forceQuery = false)
        {
            var cancelToken = default(CancellationToken);
            PassFail<ProductInvoice> passFail = new PassFail<ProductInvoice>();
            IsQueryingCheckoutInvoice = true;

            ProductInvoice invoice = null;
            try
            {
                invoice = await _giftCertificateStoreService.GetGiftCertificateInvoiceAsync(user, facilityId, certificateData);
                cancelToken.ThrowIfCancellationRequested();
            }
            catch (Exception e)
            {
                invoice = null;
                passFail.Exception = e;
                CheckoutPresenter.OnException(e);
            }


            // Locking serialCts lets only one query at a time run the cancellation check and write
            // its invoice into CheckoutData.
            lock (serialCts)
            {
                if (passFail.Exception is OperationCanceledException || cancelToken.IsCancellationRequested)
                {
                    passFail = null;
                }
                else
                {
                    if (invoice != null)
                    {
                        CheckoutData.ProductInvoice = invoice;
                        passFail.Data = invoice;
                        CheckoutPresenter.OnProductInvoiceReceived(invoice);
                    }

                    IsQueryingCheckoutInvoice = false;
                }
            }

            return passFail;
        }

        /// <summary>
        /// Checks run in order: missing card, expired card, then missing CVV when both the resource
        /// flag and the card require it. Each failure throws a CheckoutPreconditionException, and
        /// only a card that passes is converted into a PaymentMethod.
        /// </summary>
        protected virtual Task<CyleraAPI.Models.Products.PaymentMethod> GetVerifiedPaymentAsync(CreditCardPaymentOption creditCard, string currencyCode = "USD", string cvv = null)
        {
            if (creditCard == null) throw new CheckoutPreconditionException(CheckoutPrecondition.MissingPaymentMethod);
            if (creditCard.IsExpired())
                throw new CheckoutPreconditionException(CheckoutPrecondition.ExpiredPaymentMethod);

            if (TeeTimeCheckoutFlowResource.IsCvvRequired && creditCard.IsCvvRequired && string.IsNullOrWhiteSpace(cvv))
                throw new CheckoutPreconditionException(CheckoutPrecondition.MissingCvv);

            return Task.FromResult(PaymentMethodUtil.GetPaymentMethod(creditCard, cvv));
        }
    }

    /// <summary>
    /// Carries the specific CheckoutPrecondition that OnPurchaseAsync forwards to the presenter.
    /// </summary>
    public class CheckoutPreconditionException : Exception
    {
        public readonly CheckoutPrecondition FailCondition;
        public CheckoutPreconditionException(CheckoutPrecondition failCondition)
        {
            FailCondition = failCondition;
        }
    }
}
