/*
 * Drives a membership purchase for a UI presenter along the same path as the gift certificate
 * flow: start a flow with checkout data, set the presenter, query an invoice for a payment plan,
 * then purchase. It adds a facility lookup that fills in a missing or incomplete facility summary,
 * a setter for the selected plan, and an initializing flag that counts as loading and blocks user
 * actions. Each busy flag setter asks the presenter to refresh its loading and action UI. Invoice
 * queries and purchases run on the thread pool and report only through presenter callbacks, and
 * purchase errors other than preconditions also call an overridable reload hook.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using CyleRa.Business.CyleraAPI.Models;
using CyleRa.Business.CyleraAPI.Models.Products;

using CyleRa.Business.OnlineStore.Model;

using CyleRa.Business.OnlineStore.ViewManagers.Membership;
using CyleRa.Business.Store;
using CyleRa.Business.Store.Models;
using CyleRa.Business.Util;
using CyleRa.Business.OnlineStore.ViewModels.Membership.Details;

using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Model;
using CyleRa.Checkout.Service.Presenter;
using CyleRa.Mobile.Models.DataContracts;
using CyleRa.Checkout.Model.PayOption;

namespace CyleRa.Business.OnlineStore.Services.Membership
{
    public class MembershipCheckoutManager : IDisposable
    {
        private bool _isInitializing;
        public bool IsInitializing
        {
            get
            {
                return _isInitializing;
            }

            private set
            {
                _isInitializing = value;
                OnLoadingChange();
            }
        }

        public virtual void Dispose()
        {
            serialCts.Dispose();
        }

        /// <summary>
        /// Exposes serialCts to subclasses, which can cancel and dispose the current query token
        /// source through these wrappers.
        /// </summary>
        protected void CancelDisposeQueryInvoiceCts()
        {
            serialCts.CancelDisposeCts();
        }

        protected CancellationToken GetQueryInvoiceCancellationToken()
        {
            return serialCts.GetCancellationToken();
        }

        private bool _isQueryingCheckoutInvoice;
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
        /// Fire-and-forget wrapper: the PassFail is discarded, and results reach callers through
        /// CheckoutData and OnProductInvoiceReceived.
        /// </summary>
        public virtual Task QueryCheckoutInvoice(UserData user, int facilityId, int paymentPlanId, bool forceQuery = false)
        {
            return Task.Run(async () =>
            {
                var invoice = await QueryCheckoutInvoiceImpl(user, facilityId, paymentPlanId, forceQuery);
            });
        }

        /// <summary>
        /// Asks the store service for the invoice of one payment plan at a facility. On success the
        /// invoice is stored in CheckoutData, returned in PassFail.Data and sent to the presenter.
        /// On a service error the presenter gets the exception and the PassFail carries it with no
        /// data. An OperationCanceledException yields null and writes nothing.
        /// </summary>
        protected virtual async Task<PassFail<ProductInvoice>> QueryCheckoutInvoiceImpl(UserData user, int facilityId, int paymentPlanId, bool forceQuery = false)
        {
            var cancelToken = default(CancellationToken);
            PassFail<ProductInvoice> passFail = new PassFail<ProductInvoice>();
            IsQueryingCheckoutInvoice = true;

            ProductInvoice invoice = null;
            try
            {
                invoice = await _membershipStoreService.GetMembershipInvoiceAsync(user, facilityId, paymentPlanId);
                cancelToken.ThrowIfCancellationRequested(); 
            } catch (Exception e) {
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

        private bool _isQueryingFacility;
        public bool IsQueryingFacility
        {
            get
            {
                return _isQueryingFacility;
            }

            // Unlike the other busy flags this setter is public, and the flag is not part of
            // IsLoading, so a facility lookup never blocks a purchase.
            set
            {
                _isQueryingFacility = value;
                OnLoadingChange();
            }
        }

        /// <summary>
        /// A summary counts as missing when it is null or either coordinate is zero. For example,
        /// latitude 0 with longitude 10 still triggers a lookup, while 40.7 and -74.0 do not.
        /// </summary>
        protected virtual bool IsFacilitySummaryQueryNecessary(FacilitySummary summary)
        {
            if (summary == null) return true;
            if (Math.Abs(summary.Latitude) < double.Epsilon) return true;
            if (Math.Abs(summary.Longitude) < double.Epsilon) return true;
            return false;
        }

        /// <summary>
        /// Skips the call when the current summary is usable; otherwise it rebuilds the summary
        /// from the facility detail for CheckoutData.FacilityId. If the result is not a
        /// FacilityDetail, the cast yields null and a summary of defaults is stored, with
        /// GolfRange.Unknown and zero coordinates, so the next call queries again.
        /// </summary>
        protected virtual async Task UpdateFacilityAsync()
        {
            if (!IsFacilitySummaryQueryNecessary(CheckoutData.Facility)) return;

            IsQueryingFacility = true;

            try
            {
                var facility = await _facilityService.GetFacilityDetailAsync(CheckoutData.FacilityId, true) as FacilityDetail;

                CheckoutData.Facility = new FacilitySummary
                {
                    GolfRange = facility?.GolfRange ?? GolfRange.Unknown,
                    FacilityName = facility?.Name,
                    Address = facility?.Address,
                    Latitude = facility?.Latitude ?? default,
                    Longitude = facility?.Longitude ?? default,
                    ReviewCount = facility?.RatingSummary?.Value.TotalReviewCount ?? default,
                    ReviewAverage = facility?.RatingSummary?.Value.AverageRating,
                    TimeZoneOffset = facility?.TimeZoneOffset ?? default
                };
            }
            catch (Exception e)
            {
                // Errors go to a hook that does nothing by default, so the old summary stays and
                // the flag below is still cleared.
                OnNonUiException(e);
            }


            IsQueryingFacility = false;
        }

        protected virtual void OnNonUiException(Exception e)
        {
        }

        public ProductCheckoutData CheckoutData { get; private set; }

        private IMembershipCheckoutViewManager _checkoutPresenter;
        public IMembershipCheckoutViewManager CheckoutPresenter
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

        private bool _isPurchasing;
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

        private readonly IAccountManager _accountManager;
        private readonly IPaymentManager _paymentManager;
        private readonly ICyleRaFacilityService _facilityService;

        private readonly IMembershipsStoreService _membershipStoreService;

        public MembershipCheckoutManager(IAccountManager accountManager, IPaymentManager paymentManager, ICyleRaFacilityService facilityService, IMembershipsStoreService membershipsStoreService)
        {
            _accountManager = accountManager ?? throw new ArgumentNullException("accountManager");
            _paymentManager = paymentManager ?? throw new ArgumentNullException("paymentManager");
            _facilityService = facilityService ?? throw new ArgumentNullException("facilityService");

            _membershipStoreService = membershipsStoreService ?? throw new ArgumentNullException("membershipsStoreService");
        }

        public void SetCheckoutPresenter(IMembershipCheckoutViewManager checkoutPresenter)
        {

            CheckoutPresenter = checkoutPresenter ?? throw new ArgumentNullException("checkoutPresenter");
        }



        public void StartNewPurchaseFlow(ProductCheckoutData checkoutData)
        {
            CheckoutData = checkoutData ?? throw new ArgumentNullException("checkoutData");
        }

        /// <summary>
        /// Writes into MembershipInfo, which is null when the flow was started with gift
        /// certificate data, so this needs a membership-based CheckoutData.
        /// </summary>
        public void SetSelectedMembershipPlan(PaymentPlanViewModel paymentPlan)
        {
            CheckoutData.MembershipInfo.SelectedPlan = paymentPlan;
        }

        public virtual void PurchaseAsync(UserData userData, CreditCardPaymentOption paymentOption, bool isAgreeToTerms, string cvv = null)
            => Task.Run(() => OnPurchaseAsync(userData, paymentOption, isAgreeToTerms, cvv));

        /// <summary>
        /// Checks run in this order: an existing order goes to confirmation, a missing invoice or
        /// any busy flag returns silently, then missing terms agreement and CVV go to
        /// OnCheckoutPreconditionFail before the purchase starts.
        /// </summary>
        protected virtual async Task OnPurchaseAsync(UserData userData, CreditCardPaymentOption paymentOption, bool isAgreeToTerms, string cvv = null)
        {
            if (CheckoutData.IsPurchaseSuccessful())
            {
                CheckoutPresenter?.ContinueToConfirmation();
                return;
            }

            var invoice = CheckoutData.ProductInvoice;
            // True only when the resource flag is on and the wallet card matching the selected
            // payment id requires CVV; any null along the chain yields false.
            var cvvIsRequired = TeeTimeCheckoutFlowResource.IsCvvRequired && _paymentManager?.Wallet?.GetCreditCard(CheckoutData.Payment.SelectedPaymentOptionId)?.IsCvvRequired == true;

            if (invoice == null || IsLoading())
            {
                return;
            }

            if (!isAgreeToTerms)
            {
                CheckoutPresenter?.OnCheckoutPreconditionFail(CheckoutPrecondition.MissingTeeTimePolicyAgreement);
                return;
            }

            // With CVV required, "12" or whitespace fails here, while "123" passes on to
            // GetVerifiedPaymentAsync.
            if (CheckoutData.Payment.IsCreditCardSelected & cvvIsRequired && (string.IsNullOrWhiteSpace(cvv) || cvv.Length < 3))
            {
                CheckoutPresenter?.OnCheckoutPreconditionFail(CheckoutPrecondition.MissingCvv);
                return;
            }

            // From here IsLoading is true, so repeated calls return early until one of the paths
            // below clears the flag.
            IsPurchasing = true;

            try
            {
                // GetVerifiedPaymentAsync is not async, so its precondition exceptions are thrown
                // at the call, inside the try, and land in the catch below.
                PaymentMethod paymentMethod = await GetVerifiedPaymentAsync(paymentOption, "USD", cvv);
                var orderConfirmation = await _membershipStoreService.PurchaseMembershipAsync(userData, invoice, paymentMethod);
                IsPurchasing = false;
                // Once this is set, IsPurchaseSuccessful is true and later purchase calls skip
                // straight to confirmation.
                CheckoutData.ProductOrder = orderConfirmation;
                CheckoutPresenter?.ContinueToConfirmation();
            }
            catch (Exception e)
            {
                IsPurchasing = false;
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

        /// <summary>
        /// Unlike the gift certificate flow, errors here also call the reload hook after the
        /// presenter is notified.
        /// </summary>
        protected virtual void OnException(Exception exception)
        {
            CheckoutPresenter?.OnException(exception);
            TriggerCheckoutPresenterReload();
        }

        /// <summary>
        /// Empty by default; subclasses can override it to reload the presenter after a failed
        /// purchase.
        /// </summary>
        protected virtual void TriggerCheckoutPresenterReload()
        {
            
        }

        /// <summary>
        /// Initializing counts as loading alongside the invoice query and the purchase, but the
        /// facility lookup does not.
        /// </summary>
        public bool IsLoading()
        {
            return IsInitializing || IsQueryingCheckoutInvoice || IsPurchasing;
        }
        /// <summary>
        /// Invoice queries leave user actions enabled; only initializing and purchasing block them.
        /// </summary>
        public bool IsUserActionAllowed()
        {
            return !IsInitializing && !IsPurchasing;
        }
        protected void OnLoadingChange()
        {
            CheckoutPresenter?.UpdateLoadingUi();
            CheckoutPresenter?.UpdateActionUi();
        }
        /// <summary>
        /// Validates the card in order (missing, expired, then missing CVV when the resource flag
        /// and the card both require it) and throws a CheckoutPreconditionException for the first
        /// failure. A card that passes is converted to a PaymentMethod.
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
    /// Same shape as the gift certificate namespace's exception; OnPurchaseAsync forwards its
    /// FailCondition to the presenter.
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
