using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CyleRa.Checkout.Model;
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Checkout.Model.Order;
using CyleRa.Checkout.Model.OrderProduct;
using CyleRa.Checkout.Model.Pay;
using CyleRa.Checkout.Model.PayOption;
using CyleRa.Checkout.Model.Reservation;
using CyleRa.Checkout.Service.Common;
using CyleRa.Checkout.Service.Manager.TeeTimeCheckout;
using CyleRa.Checkout.Service.Model;
using CyleRa.Checkout.Service.Presenter;
using CyleRa.Checkout.Service.Util;
using CyleRa.Checkout.VIP;
using CyleRa.Mobile.Models.DataContracts;
using CyleRa.Mobile.Service.TeeTimeRateTag;

namespace CyleRa.Checkout.Service.Manager
{
    /// <summary>
    /// The tee time checkout step: it asks for the final invoice (with promo codes and the
    /// membership in the cart) when the presenter asks, and places the order when the presenter
    /// purchases. Everything the presenter shows is read from <see cref="BaseTeeTimeCheckoutFlowManager.CheckoutData"/>.
    /// </summary>
    public class TeeTimeCheckoutManager : SingleTeeTimeInvoiceQueryManager
    {
        protected readonly CyleRaApiService _apiService;
        protected readonly IPaymentManager _paymentManager;
        protected readonly ICyleRaProductService _productService;
        protected readonly VipProductSelector _vipProductSelector;
        protected readonly INorsaNexGeneralProvider _generalProvider;
        protected readonly ReservationHistoryManager _reservationHistoryManager;

        public SidecartCreateAccountService CreateAccountService { get; }

        public IClientMetadataProvider ClientMetadataProvider { get; set; }

        public TeeTimeCheckoutManager(
            TeeTimeCheckoutData checkoutData,
            IAccountManager accountManager,
            CyleRaRateTagService rateTagService,
            ICyleRaFacilityService facilityService,
            CyleRaApiService apiService,
            IPaymentManager paymentManager,
            ICyleRaProductService productService,
            SidecartCreateAccountService createAccountService,
            VipProductSelector vipProductSelector,
            INorsaNexGeneralProvider generalProvider,
            ReservationHistoryManager reservationHistoryManager) : base(checkoutData, accountManager, rateTagService, facilityService)
        {
            _apiService = apiService;
            _paymentManager = paymentManager;
            _productService = productService;
            CreateAccountService = createAccountService;
            _vipProductSelector = vipProductSelector;
            _generalProvider = generalProvider;
            _reservationHistoryManager = reservationHistoryManager;
        }

        public override void Dispose()
        {
            base.Dispose();
            CheckoutPresenter = null;
        }

        #region Presenter

        private ITeeTimeCheckoutPresenter _checkoutPresenter;

        public ITeeTimeCheckoutPresenter CheckoutPresenter
        {
            protected get => _checkoutPresenter;

            set
            {
                if (_checkoutPresenter != null)
                {
                    _checkoutPresenter.InitializeFinalCheckout -= OnInitializeFinalCheckout;
                    _checkoutPresenter.QueryCheckoutInvoice -= OnQueryCheckoutInvoice;
                    _checkoutPresenter.OnPurchase -= OnPurchase;
                }

                _checkoutPresenter = value;

                if (_checkoutPresenter != null)
                {
                    _checkoutPresenter.InitializeFinalCheckout += OnInitializeFinalCheckout;
                    _checkoutPresenter.QueryCheckoutInvoice += OnQueryCheckoutInvoice;
                    _checkoutPresenter.OnPurchase += OnPurchase;
                }
            }
        }

        protected override void OnLoadingChange()
        {
            CheckoutPresenter?.UpdateLoadingUi();
            CheckoutPresenter?.UpdateActionUi();
        }

        public bool IsLoading()
        {
            return IsQueryingRateTags || IsQueryingFacility || IsQueryingInvoice || IsPurchasing;
        }

        public bool IsUserActionAllowed()
        {
            return !IsQueryingInvoice && !IsPurchasing;
        }

        private bool _isQueryingInvoice;

        public bool IsQueryingInvoice
        {
            get => _isQueryingInvoice;
            protected set
            {
                if (_isQueryingInvoice != value)
                {
                    _isQueryingInvoice = value;
                    OnLoadingChange();
                }
            }
        }

        private bool _isPurchasing;

        public bool IsPurchasing
        {
            get => _isPurchasing;
            protected set
            {
                if (_isPurchasing != value)
                {
                    _isPurchasing = value;
                    OnLoadingChange();
                }
            }
        }

        /// <summary>
        /// The promo codes the last final invoice was asked for.
        /// </summary>
        public List<string> QueryInvoicePromoCodes { get; protected set; }

        protected virtual void OnException(Exception e, string badPromoCode = "")
        {
            CheckoutPresenter?.OnException(e, badPromoCode);
        }

        protected virtual void OnPurchaseException(Exception exception)
        {
            CheckoutPresenter?.OnPurchaseException(exception);
        }

        #endregion

        #region Final invoice

        protected virtual void UpdateSupportedPayments()
        {
        }

        public virtual void OnCharitiesFirstTimeLoaded()
        {
        }

        protected virtual void OnInitializeFinalCheckout(object sender, EventArgs args)
        {
            Task.Run(async () =>
            {
                try
                {
                    UpdateSupportedPayments();
                    await UpdateFacilityAsync();

                    // A code handed in with the checkout (e.g. from a deep link) is asked for
                    // with the first invoice.
                    var promoCodes = new List<string>();
                    var oneTimePromoCode = CheckoutData.TakeOneTimePromoCode();
                    if (!string.IsNullOrWhiteSpace(oneTimePromoCode))
                    {
                        promoCodes.Add(oneTimePromoCode);
                    }

                    await QueryCheckoutInvoiceAsync(CheckoutData.PlayerCount, promoCodes, CheckoutData.IsPurchasingVip, CheckoutData.IsSplitPaymentOn);

                    var invoice = CheckoutData.FinalCheckoutInvoice;
                    if (invoice != null)
                    {
                        await UpdateRateTagsAsync(invoice.RateTagCodes, invoice.TransportationType);
                    }
                }
                catch (Exception e)
                {
                    CheckoutPresenter?.OnInitializeFinalCheckoutException(e);
                }
            });
        }

        protected virtual void OnQueryCheckoutInvoice(object sender, CheckoutInvoiceEventArgs args)
        {
            Task.Run(() => QueryCheckoutInvoiceAsync(args.PlayerCount, args.PromoCodes, args.IsPurchaseVip, args.IsSplitPaymentOn));
        }

        protected virtual async Task QueryCheckoutInvoiceAsync(int playerCount, List<string> promoCodes, bool isPurchaseVip, bool isSplitPaymentOn)
        {
            // The side-cart code goes with the membership and leaves with it.
            promoCodes = PromoCodeUtil.ApplySideCartPromoCode(promoCodes ?? new List<string>(), isPurchaseVip);

            var isAuthenticated = _accountManager.IsAuthenticated();
            var state = new CheckoutInvoiceState(playerCount, promoCodes, isPurchaseVip, isAuthenticated, !isAuthenticated, EmailAddress, isSplitPaymentOn ? 1 : (int?)null);
            var passFail = new PassFail<TeeTimeInvoice>();

            CancelDisposeQueryInvoiceCts();
            var token = GetQueryInvoiceCancellationToken();
            IsQueryingInvoice = true;
            try
            {
                var request = new TeeTimeInvoiceRequest
                {
                    FacilityId = CheckoutData.FacilityId,
                    RateId = CheckoutData.RateId,
                    MainRateCount = playerCount,
                    IsIOS = CheckoutData.IsIOS,
                    IsGuest = !isAuthenticated,
                    EmailAddress = EmailAddress,
                    PromoCodes = promoCodes,
                    ProductPriceIds = isPurchaseVip ? CheckoutData.VipProduct?.TargetProductPriceId?.ToString() : null
                };

                var orderInvoice = await _apiService.CreateTeeTimesInvoiceAsync(CheckoutData.ApplicationId, request);
                token.ThrowIfCancellationRequested();

                state.OrderInv = orderInvoice;
                state.Invoice = orderInvoice.TeeTimeInvoice;
                CheckoutData.FinalCheckoutState = state;
                CheckoutData.FinalOrderInvoice = orderInvoice;
                CheckoutData.IsPurchasingVip = isPurchaseVip;
                CheckoutData.AdjustedDueOnline = state.Invoice?.DueOnline?.Summary?.Total ?? decimal.Zero;
                passFail.Data = state.Invoice;
            }
            catch (OperationCanceledException)
            {
                return;
            }
            catch (Exception e)
            {
                passFail.Exception = e;
            }
            finally
            {
                if (!token.IsCancellationRequested)
                    IsQueryingInvoice = false;
            }

            PostProcessCheckoutInvoiceResult(passFail, isPurchaseVip, promoCodes);
        }

        protected virtual void PostProcessCheckoutInvoiceResult(PassFail<TeeTimeInvoice> passFail, bool isPurchaseVip, List<string> promoCodes)
        {
            if (passFail?.Exception != null)
            {
                // The code added last is the one the failed query was asked for.
                var badPromoCode = promoCodes?.Except(QueryInvoicePromoCodes ?? new List<string>()).LastOrDefault() ?? string.Empty;
                OnException(passFail.Exception, badPromoCode);
                return;
            }

            QueryInvoicePromoCodes = promoCodes;
            CheckoutPresenter?.OnQueryCheckoutInvoiceResult(passFail?.Data, isPurchaseVip);
        }

        /// <summary>
        /// The codes the golfer (or the guest's email) may redeem on this tee time; none without
        /// an email.
        /// </summary>
        public virtual async Task<IList<PromoCode>> GetEligiblePromoCodesAsync()
        {
            var email = EmailAddress;
            if (email == null)
            {
                return new List<PromoCode>();
            }

            return _accountManager.IsAuthenticated()
                ? await _apiService.GetEligiblePromoCodesAsync(email, CheckoutData.RateId, CheckoutData.PlayerCount)
                : await _apiService.GetGuestEligiblePromoCodesAsync(email, CheckoutData.RateId, CheckoutData.PlayerCount);
        }

        protected virtual async Task RefreshProductOfferAsync(TeeTimeInvoice invoice)
        {
            try
            {
                var productTypeId = _vipProductSelector?.CurrentProduct?.ProductTypeId ?? 0;
                var guestEmail = _accountManager.IsAuthenticated() ? null : CheckoutData.GuestEmailAddress;
                await _generalProvider.RefreshCustomerProductOfferAsync(invoice, productTypeId, guestEmail);
            }
            catch (Exception e)
            {
                OnNonUiException(e);
            }
        }

        #endregion

        #region Purchase

        protected virtual void OnPurchase(object sender, TeeTimeProductPurchaseEventArgs args)
        {
            Task.Run(() => OnPurchaseAsync(sender, args));
        }

        /// <summary>
        /// Sends the order again once the card verification page handed back its stage id.
        /// </summary>
        public virtual void ProcessStagedOrder(TeeTimeProductPurchaseEventArgs args)
        {
            OnPurchase(this, args);
        }

        protected virtual async Task OnPurchaseAsync(object sender, TeeTimeProductPurchaseEventArgs args)
        {
            var invoice = CheckoutData.MemberInvoice;
            if (CheckoutData.IsPurchaseSuccessful())
            {
                CheckoutPresenter?.ContinueToConfirmation();
                return;
            }

            if (invoice == null || IsLoading())
            {
                return;
            }

            if (!args.IsAgreeToTerms)
            {
                CheckoutPresenter?.OnCheckoutPreconditionFail(CheckoutPrecondition.MissingTeeTimePolicyAgreement);
                return;
            }

            IsPurchasing = true;
            try
            {
                var isAuthenticated = _accountManager.IsAuthenticated();
                var amountDueOnline = invoice.DueOnline.Summary.Total;
                var guestInfo = GetVerifiedGuestInfo(isAuthenticated);
                var payments = await GetVerifiedPaymentAsync(invoice.CurrencyCode, amountDueOnline, isAuthenticated, args.IsPurchasingVip,
                    CheckoutData.Facility?.Address?.Country, args.Cvv);
                var promoCodes = invoice.SplitPromoCodes();
                var orderCheckout = new OrderCheckout
                {
                    GuestInfo = guestInfo,
                    Details = GetCheckoutPurchaseDetails(invoice, args, args.IsPurchasingVip, CheckoutData.PrimaryReservationId, CheckoutData.GroupSize),
                    PaymentInformation = payments,
                    PromotionalCodes = promoCodes?.Count > 0 ? promoCodes : null,
                    Donations = CloneDonations(),
                    ReturnUrl = TeeTimeCheckoutFlowResource.SCAReturnUrl
                };

                var passFail = await PurchaseOrderUpdateStateAsync(!isAuthenticated, guestInfo.EmailAddress, args.IsPurchasingVip, orderCheckout, args.StageId);
                var data = passFail.Data;
                if (data != null)
                {
                    CheckoutData.Confirmation = data.Confirmation;
                    CheckoutData.TeeTimeResult = data.TeeTimeResult;
                    CheckoutData.ProductResult = data.ProductResult;
                    CheckoutData.TeeTimeFailResult = data.TeeTimeFailResult;
                }

                if (passFail.Exception != null)
                {
                    IsPurchasing = false;
                    OnPurchaseException(passFail.Exception);
                    return;
                }

                OnPurchaseSent(amountDueOnline, orderCheckout);
                IsPurchasing = false;
                CheckoutPresenter?.ContinueToConfirmation();
            }
            catch (Exception e)
            {
                IsPurchasing = false;
                if (e is CheckoutPreconditionException preconditionException)
                {
                    CheckoutPresenter?.OnCheckoutPreconditionFail(preconditionException.FailCondition);
                }
                else
                {
                    OnException(e);
                }
            }
        }

        /// <summary>
        /// The buyer's contact: the account's for a member, the entered email and phone (and the
        /// name on the entered card) for a guest.
        /// </summary>
        protected virtual GuestInfo GetVerifiedGuestInfo(bool isAuthenticated)
        {
            GuestInfo guestInfo;
            if (isAuthenticated)
            {
                guestInfo = _accountManager.GuestInfo;
            }
            else
            {
                var names = (_paymentManager?.GuestWallet?.CreditCard?.Name ?? string.Empty).Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
                guestInfo = new GuestInfo
                {
                    EmailAddress = CheckoutData.GuestEmailAddress,
                    PhoneNumber = CheckoutData.GuestPhoneNumber,
                    FirstName = names.FirstOrDefault(),
                    LastName = names.Skip(1).FirstOrDefault()
                };
            }

            if (string.IsNullOrWhiteSpace(guestInfo?.EmailAddress))
            {
                throw new CheckoutPreconditionException(CheckoutPrecondition.AuthenticationInconsistency);
            }

            return guestInfo;
        }

        protected virtual List<CharitableDonation> CloneDonations()
        {
            return CheckoutData.Donations?.Select(donation => donation.Clone()).ToList();
        }

        /// <summary>
        /// Account credit and gift cards are used first when they apply; a card pays the rest. A
        /// membership in the cart can only be paid by card.
        /// </summary>
        protected virtual Task<IList<PaymentInfo>> GetVerifiedPaymentAsync(string currencyCode, decimal amountDueOnline, bool isAuthenticated,
            bool isPurchasingVip, string countryCode, string cvv)
        {
            var payment = CheckoutData.Payment;
            if (isPurchasingVip && payment.IsInvalidVipPayment())
            {
                throw new CheckoutPreconditionException(CheckoutPrecondition.InvalidPaymentMethodForVip);
            }

            IList<PaymentInfo> payments = new List<PaymentInfo>();
            var remaining = amountDueOnline;

            if (isAuthenticated)
            {
                var wallet = _paymentManager?.Wallet;
                var accountCredit = wallet?.GetAccountCreditTotal(currencyCode) ?? decimal.Zero;
                if (payment.IsApplyAccountCredit && payment.IsAccountCreditApplicable && accountCredit > decimal.Zero && remaining > decimal.Zero)
                {
                    payments.Add(new AccountBalancePayment());
                    remaining -= Math.Min(accountCredit, remaining);
                }
            }
            else
            {
                var guestWallet = _paymentManager?.GuestWallet;
                var giftCardTotal = guestWallet?.GetGiftCardTotal(currencyCode) ?? decimal.Zero;
                if (payment.IsApplyGiftCard && payment.IsGiftCardApplicable && giftCardTotal > decimal.Zero && remaining > decimal.Zero
                    && guestWallet.CurrencyGiftCards.TryGetValue(currencyCode, out var giftCards))
                {
                    payments.Add(new GuestGiftCardPayment { GuestGiftCards = giftCards.ToList() });
                    remaining -= Math.Min(giftCardTotal, remaining);
                }
            }

            if (remaining <= decimal.Zero && !isPurchasingVip)
            {
                return Task.FromResult(payments);
            }

            var creditCard = isAuthenticated
                ? _paymentManager?.Wallet?.GetCreditCard(payment.SelectedPaymentOptionId)
                : _paymentManager?.GuestWallet?.CreditCard;

            if (creditCard == null || !payment.IsCreditCardSelected && isAuthenticated)
            {
                throw new CheckoutPreconditionException(CheckoutPrecondition.MissingPaymentMethod);
            }

            if (creditCard.IsExpired())
            {
                throw new CheckoutPreconditionException(CheckoutPrecondition.ExpiredPaymentMethod);
            }

            CreditCardPaymentInfo cardPayment;
            if (isAuthenticated)
            {
                cardPayment = new SavedCreditCardPayment { PaymentOptionId = creditCard.WalletOptionId };
            }
            else
            {
                cardPayment = new CreditCardPayment
                {
                    BillingName = creditCard.Name,
                    CreditCardNumber = creditCard.Number,
                    ExpirationMonth = int.Parse(creditCard.ExpirationMonth),
                    ExpirationYear = int.Parse(creditCard.FourDigitExpirationYear),
                    BillingAddress = new Address
                    {
                        Line1 = creditCard.Address,
                        Country = creditCard.CountryCode ?? countryCode,
                        PostalCode = creditCard.PostalCode
                    }
                };
            }

            cardPayment.Amount = remaining;
            cardPayment.CVVCode = string.IsNullOrWhiteSpace(cvv) ? null : cvv;
            payments.Add(cardPayment);

            return Task.FromResult(payments);
        }

        /// <summary>
        /// The tee time item; the main order (no override reference) also carries the membership
        /// when it is in the cart.
        /// </summary>
        protected virtual IList<IItemDetail> GetCheckoutPurchaseDetails(TeeTimeInvoice invoice, TeeTimeProductPurchaseEventArgs args, bool isPurchasingVip,
            int? primaryReservationId, int? groupSize, string overrideReferenceId = null)
        {
            var details = new List<IItemDetail>
            {
                new CourseAppTeeTimeOrderItemDetail
                {
                    TeeTimeRateId = invoice.TeeTimeRateID,
                    Invoice = invoice,
                    ReservationMetadata = args.IsExtraItemElected && CheckoutData.VoxReservationMetadata != null
                        ? new List<ReservationMetadata> { CheckoutData.VoxReservationMetadata }
                        : null,
                    RoundsToHold = args.RoundsToHold,
                    PrimaryReservationId = primaryReservationId,
                    GroupSize = groupSize,
                    OverrideReferenceId = overrideReferenceId
                }
            };

            var productPriceId = CheckoutData.VipProduct?.TargetProductPriceId;
            if (isPurchasingVip && overrideReferenceId == null && productPriceId > 0)
            {
                details.Add(new ProductOrderItemDetail
                {
                    ProductPriceId = productPriceId.Value,
                    ReferralToken = TeeTimeCheckoutFlowResource.JoinLanreDorReferralCode
                });
            }

            return details;
        }

        /// <summary>
        /// Places one order (or the staged one when a stage id is given). Never throws: a failure,
        /// including an order the backend did not accept, comes back in the exception. A card
        /// verification challenge opens the verification page.
        /// </summary>
        protected virtual async Task<PassFail<OrderConfirmationData>> PurchaseOrderUpdateStateAsync(bool isGuest, string email, bool isPurchasingVip,
            OrderCheckout orderCheckout, string stageId)
        {
            var passFail = new PassFail<OrderConfirmationData>();
            try
            {
                var data = await _apiService.PurchaseOrderUpdateStateAsync(isGuest, email, orderCheckout, stageId);
                passFail.Data = data;

                if (data?.IsSuccessful != true || data.TeeTimeResult == null)
                {
                    var error = data?.TeeTimeFailResult?.Errors?.FirstOrDefault()
                        ?? data?.Confirmation?.Errors?.FirstOrDefault()
                        ?? new ErrorMessageCode { Message = TeeTimeCheckoutFlowResource.ErrorPurchaseFail };
                    if (error.IsSCAError)
                    {
                        CheckoutPresenter?.PresentSCARedirect(error.SCAUrl);
                    }

                    passFail.Exception = new MessageCodeException(error);
                }
                else
                {
                    if (isPurchasingVip && data.IsPurchasingVip == null)
                    {
                        data.IsPurchasingVip = data.ProductResult == null;
                    }

                    OnPurchaseSuccess(data.TeeTimeResult, data.ProductResult);
                }
            }
            catch (Exception e)
            {
                passFail.Exception = e;
            }

            return passFail;
        }

        protected virtual void OnPurchaseSuccess(ReservationConfirmation teeTimeResult, PurchaseDetail productResult)
        {
        }

        /// <summary>
        /// After an order went through the reservation list and the account (credit, membership)
        /// are out of date.
        /// </summary>
        protected virtual void OnPurchaseSent(decimal amountDueOnline, OrderCheckout orderCheckout)
        {
            _reservationHistoryManager?.ClearHistoryCache();
            _ = _accountManager.QueryUpdatedAccountAsync();
        }

        #endregion
    }
}
