/*
 * Drives a tee time detail screen: it fetches and caches price invoices as the player count or
 * split payment setting changes, and guards the step into checkout. Invoice queries run in the
 * background under a cancellation token taken inside a lock, so a newer request makes older
 * results get dropped. Before checkout it may run an alternate tee time offer flow: fetch an offer
 * invoice, present it, then accept (re-price at the offered rate) or reject (expire the offer).
 * Busy flags drive the presenter's loading and action UI. When the flow ends, the
 * ContinueFromAlternateTeeTimeFlow event re-enters ProceedToCheckout without offering an alternate
 * again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using Akavache;
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Checkout.Service.Model;
using CyleRa.Checkout.Service.Presenter;
using CyleRa.Mobile.Service.TeeTimeRateTag;

namespace CyleRa.Checkout.Service.Manager
{
    public class TeeTimeDetailManager : SingleTeeTimeInvoiceQueryManager
    {
        /// <summary>
        /// When true, a successful accept ends the alternate flow at once, which by default
        /// re-enters ProceedToCheckout and continues to checkout.
        /// </summary>
        public bool IsAcceptSuccessAutoContinue { get; set; } = true;
        /// <summary>
        /// Minutes passed to the offer extension service once, just before continuing to checkout
        /// with an accepted alternate rate.
        /// </summary>
        public int AlternateTeeTimeExtendMinutes { get; set; } = 10;

        /// <summary>
        /// Raised with null sender and args whenever the alternate flow finishes; the constructor
        /// subscribes OnContinueFromAlternateTeeTimeFlow, so other subscribers run alongside the
        /// default continuation.
        /// </summary>
        public EventHandler ContinueFromAlternateTeeTimeFlow;
        public bool AutoContinueFromAlternateTeeTimeFlow { get; set; } = true;

        protected readonly ICyleRaInvoiceService _invoiceService;

        /// <summary>
        /// True while any of the three alternate steps is in progress; IsLoading and
        /// IsUserActionAllowed include it, which blocks ProceedToCheckout and user actions until
        /// the step clears its flag.
        /// </summary>
        public bool IsInAlternateTeeTimeFlow => IsQueryingAlternateInvoice || IsExtendingAlternateOffer ||
                                                IsExpiringAlternateOffer;

        private bool _isQueryingAlternateInvoice;

        private bool IsQueryingAlternateInvoice
        {
            get => _isQueryingAlternateInvoice;
            // Every assignment refreshes the presenter UI, even when the value is unchanged,
            // because these flags are set from background tasks as each step starts and ends.
            set
            {
                _isQueryingAlternateInvoice = value;
                OnLoadingChange();
            }
        }

        private bool _isExtendingAlternateOffer;

        private bool IsExtendingAlternateOffer
        {
            get => _isExtendingAlternateOffer;
            set
            {
                _isExtendingAlternateOffer = value;
                OnLoadingChange();
            }
        }

        private bool _isExpiringAlternateOffer;

        private bool IsExpiringAlternateOffer
        {
            get => _isExpiringAlternateOffer;
            set
            {
                _isExpiringAlternateOffer = value;
                OnLoadingChange();
            }
        }

        /// <summary>
        /// Fire-and-forget from the caller's side; the offer is expired only when no purchase has
        /// completed, so a bought alternate tee time keeps its offer.
        /// </summary>
        public void ExpireUnpurchasedAlternateOffer()
        {
            Task.Run(async () =>
            {
                if (!CheckoutData.IsPurchaseSuccessful())
                    await ExpireAlternateOfferAsync();
            });
        }

        private async Task ExtendAlternateOfferAsync(int minutes)
        {
            var offerData = CheckoutData.AlternateOffer;
            // Prefers the offer attached to the stored offer invoice and falls back to the stored
            // offer; 0 means neither exists, and the helper then makes no service call.
            var offerId = offerData.Invoice?.TeeTimeOffer?.OfferId ?? offerData.Offer?.OfferId ?? 0;

            try
            {
                await ExtendAlternateOfferUpdateExpirationAsync(offerId, minutes);
            }
            catch (Exception e)
            {
                // Marking the offer data as failed makes IsAlternateTeeTimeInitiable return false,
                // so no further offer is started in this checkout.
                offerData.HasError = true;
                OnNonUiException(e);
            }
        }

        /// <summary>
        /// Extending by 0 minutes is how offers are expired here; only a positive extension copies
        /// the returned expiration into the stored offer, so expiring never writes an expiration
        /// time.
        /// </summary>
        private async Task ExtendAlternateOfferUpdateExpirationAsync(long offerId, int minutes)
        {
            if (offerId == 0)
                return;

            var expiration = await _invoiceService.ExtendOfferAsync(offerId, minutes);

            if (expiration != null && minutes > 0 && CheckoutData.AlternateOffer.Offer != null)
                CheckoutData.AlternateOffer.Offer.ExpirationDateUtc = expiration.ExpirationDateUtc;
        }

        /// <summary>
        /// Clears the stored offer and its invoice before the service call, so the offer can no
        /// longer be presented again; the id is read from the stored offer before it is cleared.
        /// </summary>
        protected async Task ExpireAlternateOfferAsync()
        {
            var offerData = CheckoutData.AlternateOffer;
            var offerId = offerData?.Offer?.OfferId ?? 0;

            offerData.Invoice = null;
            offerData.Offer = null;

            await ExpireAlternateOfferAsync(offerId);
        }

        /// <summary>
        /// Expires an offer by id without touching stored state; InitiateAlternateTeeTime uses this
        /// for an offer it never stored.
        /// </summary>
        protected async Task ExpireAlternateOfferAsync(long offerId)
        {
            try
            {
                await ExtendAlternateOfferUpdateExpirationAsync(offerId, 0);
            }
            catch (Exception e)
            {
                CheckoutData.AlternateOffer.HasError = true;
                OnNonUiException(e);
            }
        }

        protected async Task PostOfferStatus(long offerId, AlternateOfferStatus status)
        {
            try
            {
                // The status call carries the player count selected on the detail screen, or 0
                // when no presenter is attached.
                var playerCount = DetailPresenter?.GetPlayerCount() ?? 0;
                await _invoiceService.SetOfferStatusAsync(offerId, playerCount, status);
            }
            catch (Exception e)
            {
                CheckoutData.AlternateOffer.HasError = true;
                OnNonUiException(e);
            }
        }

        /// <summary>
        /// An offer is started only once per checkout data: not while a flow runs, not for an
        /// already alternate tee time, and not after a rejection or any service error.
        /// </summary>
        protected virtual bool IsAlternateTeeTimeInitiable()
        {
            return CheckoutData.IsAlternateTeeTimeEnabled
                && !IsInAlternateTeeTimeFlow
                && !CheckoutData.IsAlternateTeeTime
                && !CheckoutData.AlternateOffer.IsRejected
                && !CheckoutData.AlternateOffer.HasError;
        }

        /// <summary>
        /// Returns true when it has taken over control (an offer shown from cache or a query
        /// started), telling ProceedToCheckout to stop; the flow later resumes through
        /// OnAlternateTeeTimeFlowEnd. False means the caller continues at once.
        /// </summary>
        protected virtual bool InitiateAlternateTeeTime()
        {
            if (!IsAlternateTeeTimeInitiable())
                return false;

            // A previously fetched offer invoice is shown again without a new query.
            if (CheckoutData.AlternateOffer.Invoice != null)
            {
                PresentOffer(CheckoutData.AlternateOffer.Invoice);
                return true;
            }

            // Set before the task starts, so IsLoading is true immediately and a second tap on
            // continue returns early.
            IsQueryingAlternateInvoice = true;

            // Acquire a TeeTimeInvoice with an alternative rate and present an alternative
            // tee time offer if applicable.
            Task.Run(async () =>
            {
                Exception exception = null;
                var isApplicable = false;
                TeeTimeInvoice offerInvoice = null;

                try
                {
                    // Request an invoice for an alternative rate.
                    offerInvoice = await _invoiceService.GetTeeTimeInvoiceAsync
                        (CheckoutData.FacilityId, CheckoutData.RateId, playerCount: null);
                    // No offer in the response leaves isApplicable false, so the flow simply ends
                    // and checkout continues.
                    var offer = offerInvoice.TeeTimeOffer;

                    if (offer != null)
                    {
                        var offerPlayerRule = offer.PlayerRule;

                        // Apply possibly selected player count for evaluation of the offer.
                        var playerCount = DetailPresenter?.GetPlayerCount() ?? 0;

                        // With no selected player count the offer counts as not applicable.
                        // Otherwise the count is mapped to a player rule flag; for example, 2
                        // players is applicable only if the offer's rule includes the flag for 2.
                        if (playerCount > 0)
                        {
                            var selectedPlayerRule = Mobile.Models.Enumerations.PlayerRuleUtil.FromCount(playerCount);
                            isApplicable = offerPlayerRule.HasFlag(selectedPlayerRule);
                        }
                        
                        if (!isApplicable)
                        {
                            // Let the offer expire if it doesn't apply to the selected player count.
                            await ExpireAlternateOfferAsync(offer.OfferId);
                        }
                    }
                }
                catch (Exception e)
                {
                    exception = e;
                }

                // Cleared before presenting or ending the flow, so the continuation in
                // OnAlternateTeeTimeFlowEnd does not see the flow as still running and return
                // early from ProceedToCheckout.
                IsQueryingAlternateInvoice = false;

                if (exception != null)
                {
                    OnNonUiException(exception);
                    OnAlternateTeeTimeFlowEnd();
                }
                else
                {
                    if (isApplicable)
                    {
                        // Only an applicable offer is stored; InitiateAlternateTeeTime and the
                        // accept step both read it from here later.
                        CheckoutData.AlternateOffer.Offer = offerInvoice.TeeTimeOffer;
                        CheckoutData.AlternateOffer.Invoice = offerInvoice;
                        PresentOffer(offerInvoice);
                    }
                    else
                    {
                        OnAlternateTeeTimeFlowEnd();
                    }
                }
            });

            return true;
        }

        protected void PresentOffer(TeeTimeInvoice invoice)
        {
            // The Presented status is posted only when the presenter reports it actually showed
            // the offer; an invoice without an offer posts id 0.
            if (DetailPresenter?.PresentAlternateTeeTimeOffer(invoice) == true)
            {
                Task.Run(async () =>
                {
                    await PostOfferStatus
                        (invoice.TeeTimeOffer?.OfferId ?? 0, AlternateOfferStatus.Presented);
                });
            }
        }

        /// <summary>
        /// Handler for the presenter's offer decision, subscribed in the DetailPresenter setter.
        /// </summary>
        protected virtual void OnAlternateTeeTimeOfferAction(object sender, AlternateOfferActionEventArgs args)
        {
            if (args.IsAccept)
                OnAcceptAlternateTeeTimeOffer(args);
            else
                OnRejectAlternateTeeTimeOffer();
        }

        /// <summary>
        /// Accepting re-prices the booking at the offered rate: the offer is marked Accepted, then
        /// a normal invoice is queried for the offer's rate and the player count chosen in the
        /// offer UI.
        /// </summary>
        protected virtual void OnAcceptAlternateTeeTimeOffer(AlternateOfferActionEventArgs args)
        {
            IsQueryingAlternateInvoice = true;

            // Proceed with purchase of alternative rate.
            Task.Run(async () =>
            {
                var offerInvoice = CheckoutData.AlternateOffer.Invoice;
                var offerId = offerInvoice.TeeTimeOffer.OfferId;
                await PostOfferStatus(offerId, AlternateOfferStatus.Accepted);
                var alternateInvoiceRateId = offerInvoice.TeeTimeOffer.TeeTimeRateId;
                Exception exception = null;
                TeeTimeInvoice invoice = null;

                try
                {
                    invoice = await QueryTeeTimeInvoiceAsync
                        (CheckoutData.FacilityId, rateId: alternateInvoiceRateId, playerCount: args.PlayerCount);

                    // The result is discarded and the offer expired when the stored offer was
                    // cleared meanwhile (for example by an expiry) or when the screen's player
                    // count no longer matches the priced count.
                    if (CheckoutData.AlternateOffer.Invoice == null || (_detailPresenter?.GetPlayerCount() != invoice.PlayerCount))
                    {
                        invoice = null;
                        await ExpireAlternateOfferAsync();
                    }
                    else
                    {
                        // The alternate invoice becomes the main invoice; clearing the offer
                        // invoice stops InitiateAlternateTeeTime from presenting it again.
                        CheckoutData.TeeTimeInvoice = invoice;
                        CheckoutData.AlternateOffer.Invoice = null;
                    }
                }
                catch (Exception e)
                {
                    // Any failure, including from the expiry call, blocks further offers for this
                    // checkout.
                    CheckoutData.AlternateOffer.HasError = true;
                    exception = e;
                }

                IsQueryingAlternateInvoice = false;

                if (exception != null)
                {
                    // Exceptions go to the presenter's alternate-specific handler rather than
                    // OnNonUiException; the flow does not end here, so checkout is not continued
                    // automatically.
                    _detailPresenter?.OnAlternateTeeTimeException(exception);
                }
                else if (invoice != null)
                {
                    _detailPresenter?.OnQueryInvoiceResult(invoice);

                    if (IsAcceptSuccessAutoContinue)
                        OnAlternateTeeTimeFlowEnd();
                }
            });
        }

        protected virtual void OnRejectAlternateTeeTimeOffer()
        {
            // Marking it rejected first keeps IsAlternateTeeTimeInitiable false even before the
            // expiry finishes.
            CheckoutData.AlternateOffer.IsRejected = true;
            IsExpiringAlternateOffer = true;

            Task.Run(async () =>
            {
                // The flow ends after the expiry attempt whether or not it succeeded, since that
                // method records failures itself.
                await ExpireAlternateOfferAsync();
                IsExpiringAlternateOffer = false;
                OnAlternateTeeTimeFlowEnd();
            });
        }

        protected void OnAlternateTeeTimeFlowEnd()
        {
            // Invoked with null sender and args; the default handler ignores both.
            ContinueFromAlternateTeeTimeFlow?.Invoke(null, null);
        }

        /// <summary>
        /// Continues with considerAlternateTeeTimes false so the alternate offer is not started
        /// again, and login is requested if required.
        /// </summary>
        protected virtual void OnContinueFromAlternateTeeTimeFlow(object sender, EventArgs e)
        {
            if (AutoContinueFromAlternateTeeTimeFlow)
                ProceedToCheckout(false);
        }

        /// <summary>
        /// Returns false when the offer was already extended, so the caller continues at once.
        /// Otherwise it extends once (the flag is set before the call, so a failure still counts)
        /// and runs continueAction on the background task after the extension attempt, whatever its
        /// result.
        /// </summary>
        protected virtual bool ExtendAlternateTeeTimeContinue(Action continueAction)
        {
            var alternateOfferData = CheckoutData.AlternateOffer;

            if (alternateOfferData.IsExtended)
                return false;

            IsExtendingAlternateOffer = true;
            alternateOfferData.IsExtended = true;

            Task.Run(async () =>
            {
                await ExtendAlternateOfferAsync(AlternateTeeTimeExtendMinutes);
                IsExtendingAlternateOffer = false;
                continueAction();
            });

            return true;
        }

        /// <summary>
        /// Backing field for AccountPresenter; the setter moves the authentication subscription
        /// from the old presenter to the new one.
        /// </summary>
        private IAccountPresenter _accountPresenter;

        public IAccountPresenter AccountPresenter
        {
            protected get => _accountPresenter;

            set
            {
                // Unsubscribing the previous presenter keeps a replaced presenter from still
                // driving this manager and prevents duplicate handlers.
                if (_accountPresenter != null)
                    _accountPresenter.OnAuthenticateSelect -= OnAuthenticateSelect;

                _accountPresenter = value;

                if (_accountPresenter != null)
                    _accountPresenter.OnAuthenticateSelect += OnAuthenticateSelect;
            }
        }

        /// <summary>
        /// Stores the user's login or guest choice; any real choice retries checkout without the
        /// alternate offer and without presenting login again, so an incomplete choice does not
        /// loop back to the login screen.
        /// </summary>
        protected virtual void OnAuthenticateSelect(object sender, AuthenticateSelectionEventArgs args)
        {
            var selection = args.AuthenticateSelection;
            CheckoutData.AuthenticateSelection = selection;

            if (selection != AuthenticateSelection.NotSet)
                ProceedToCheckout(false, false);
        }

        public TeeTimeDetailManager(
            TeeTimeCheckoutData checkoutData,
            IAccountManager accountManager,
            CyleRaRateTagService rateTagService,
            ICyleRaFacilityService facilityService,
            ICyleRaInvoiceService invoiceService) : base(checkoutData, accountManager, rateTagService, facilityService)
        {
            _invoiceService = invoiceService;
            // Routes the end of the alternate flow to the default continuation; Dispose removes
            // this subscription.
            ContinueFromAlternateTeeTimeFlow += OnContinueFromAlternateTeeTimeFlow;
        }

        public override void Dispose()
        {
            base.Dispose();
            ContinueFromAlternateTeeTimeFlow -= OnContinueFromAlternateTeeTimeFlow;
        }

        #region Detail presenter specific properties

        private ITeeTimeDetailPresenter _detailPresenter;

        public ITeeTimeDetailPresenter DetailPresenter
        {
            protected get => _detailPresenter;

            set
            {
                // The three presenter events are moved together from the old presenter to the new
                // one so no handler is attached twice.
                if (_detailPresenter != null)
                {
                    _detailPresenter.QueryInvoice -= QueryStandardInvoice;
                    _detailPresenter.OnAlternateTeeTimeOfferAction -= OnAlternateTeeTimeOfferAction;
                    _detailPresenter.OnContinueToCheckout -= OnContinueToCheckout;
                }

                _detailPresenter = value;

                if (_detailPresenter != null)
                {
                    _detailPresenter.QueryInvoice += QueryStandardInvoice;
                    _detailPresenter.OnAlternateTeeTimeOfferAction += OnAlternateTeeTimeOfferAction;
                    _detailPresenter.OnContinueToCheckout += OnContinueToCheckout;
                }
            }
        }

        /// <summary>
        /// Range type decides between the bay time title and the standard tee time title.
        /// </summary>
        public string ScreenTitle => CheckoutUiUtil.IsGolfRangeTopGolf(CheckoutData.GolfRange)
            ? TeeTimeCheckoutFlowResource.TeeTimeDetailScreenTitleBayTime
            : TeeTimeCheckoutFlowResource.TeeTimeDetailScreenTitle;

        #endregion

        #region Update UI-related members

        public Mobile.Models.Enumerations.PlayerRule PlayerRuleInQuery { get; private set; }

        /// <summary>
        /// Both loading indicators and action buttons are refreshed, because the busy flags feed
        /// IsLoading and IsUserActionAllowed.
        /// </summary>
        protected override void OnLoadingChange()
        {
            DetailPresenter?.UpdateLoadingUi();
            DetailPresenter?.UpdateActionUi();
        }

        public bool IsLoading()
        {
            // Combines the base class query flags with the invoice query and alternate flow flags;
            // ProceedToCheckout does nothing while this is true.
            return IsQueryingRateTags || IsQueryingFacility || IsQueryingInvoice || IsInAlternateTeeTimeFlow;
        }

        public bool IsUserActionAllowed()
        {
            return !IsQueryingInvoice && !IsInAlternateTeeTimeFlow;
        }

        private bool _isQueryingInvoice;

        public bool IsQueryingInvoice {

            get => _isQueryingInvoice;

            private set
            {
                // Notifies only on an actual change, unlike the alternate flow flags.
                if (_isQueryingInvoice != value)
                {
                    _isQueryingInvoice = value;
                    OnLoadingChange();
                }
            }
        }

        #endregion

        #region Split payment overlay

        
        /// <summary>
        /// Shows the split payment overlay at most once per delayInDays, using the last
        /// presentation time stored in the local Akavache cache. For example, with 30 days and a
        /// last showing 10 days ago nothing happens; at 31 days it shows again.
        /// </summary>
        public void PresentSplitPaymentOverlayIfNeeded(int delayInDays = 30)
        {
            Task.Run(async () =>
            {
                DateTime lastDeliveryDate;
                try
                {
                    lastDeliveryDate = await
                        BlobCache.LocalMachine.GetObject<DateTime>("SplitPayment.OverlayPresentationDate");
                }
                catch (KeyNotFoundException)
                {
                    // No stored date means it has never been shown; DateTime.MinValue plus the
                    // delay is always in the past, so the overlay is presented.
                    lastDeliveryDate = DateTime.MinValue;
                }

                if (lastDeliveryDate.AddDays(delayInDays) < DateTime.Now)
                {
                    DetailPresenter?.PresentSplitPaymentOverlay();

                    try
                    {
                        // The new date is stored only after presenting; a failure here is reported
                        // and the overlay may show again next time.
                        await BlobCache.LocalMachine.InsertObject
                            ("SplitPayment.OverlayPresentationDate", DateTime.Now);
                    }
                    catch (Exception e)
                    {
                        OnNonUiException(e);
                    }
                }
            });
        }

        #endregion

        #region Query invoice and update presentation

        /// <summary>
        /// Thin wrapper over the invoice service that passes every hold and verification option
        /// through unchanged.
        /// </summary>
        protected
        async Task<TeeTimeInvoice> QueryTeeTimeInvoiceAsync(int facilityId, long rateId, int playerCount,
            bool extend = false, int? roundsToHold = null, int? primaryReservationId = null, bool verify = false)
        {
            var invoice = await _invoiceService.GetTeeTimeInvoiceAsync(facilityId, rateId, playerCount,
                extend, roundsToHold, primaryReservationId, verify);

            return invoice;
        }

        protected virtual void QueryStandardInvoice(object sender, TeeTimeDetailInvoiceEventArgs args)
        {
            // Players are split between main and alternate rates only for an authenticated user
            // with the guest rate active and an alternate rate configured.
            var alternateRateSelected =
                CheckoutData.IsGuestRateActive
                && CheckoutData.AlternateRateId != null
                && _accountManager.IsAuthenticated();

            // Example: 4 players, one partner marked for main or guest rate, gives mainRateCount 1
            // + 1 = 2 (the 1 is the user) and alternateRateCount 2. Without the alternate rate all
            // 4 are main.
            var mainRateCount = !alternateRateSelected
                ? args.PlayerCount : (CheckoutData.GolfPartners?.Count(x =>
                                          x.UseMainRate == true || x.UseGuestRate == true) ?? 0) + 1;

            var alternateRateCount = args.PlayerCount - mainRateCount;
            var alternateInvoiceNeeded = alternateRateCount != 0 && alternateRateSelected;

            // Split payment asks the service to hold one round; otherwise no hold count is sent.
            var roundsToHold = args.IsSplitPaymentOn ? (int?)1 : null;

            // Check if first refresh operation, otherwise try to reuse
            // prefetched invoices for getting a 
            (var invoice, var cancelToken) = IsNewQueryNeeded
            (
                mainRateCount,
                alternateRateCount,
                alternateInvoiceNeeded,
                args.IsSplitPaymentOn
            );

            // Displayed invoices already match the request, so they are shown again without any
            // service call.
            if (invoice != null)
            {
                IsQueryingInvoice = false;
                DetailPresenter?.OnQueryInvoiceResult(invoice);
                return;
            }

            // Perform invoice query
            Task.Run(async () =>
            {
                // Set inside the task, so a task cancelled before it starts never marks the screen
                // as busy.
                IsQueryingInvoice = true;

                // Query invoices
                var (initialInvoice, exception)
                        = await QueryTeeTimeInvoicesAsync
                        (
                            mainRateCount,
                            alternateRateCount,
                            roundsToHold,
                            alternateInvoiceNeeded,
                            cancelToken
                        );

                (initialInvoice, exception) = ProcessQueryResult(initialInvoice, exception, cancelToken);

                // A cancelled query leaves the flag to the newer query that replaced it.
                if (!cancelToken.IsCancellationRequested)
                    IsQueryingInvoice = false;

                if (exception != null)
                {
                    DetailPresenter?.OnException(exception);
                }
                else if (initialInvoice?.MainInvoice != null)
                {
                    DetailPresenter?.OnQueryInvoiceResult(initialInvoice.MainInvoice);
                }
            }, cancelToken);
        }

        /// <summary>
        /// Under the serialCts lock, either reuses the displayed invoices (returning a default
        /// token) or starts a new query generation (returning its token). A match needs equal main
        /// count, equal alternate count against an existing alternate display invoice, and an
        /// unchanged split payment setting.
        /// </summary>
        private (TeeTimeInvoice invoice, CancellationToken cancelToken) IsNewQueryNeeded(
            int mainRateCount, int alternateRateCount, bool alternateInvoiceNeeded, bool isSplitPaymentOn)
        {
            var cancelToken = default(CancellationToken);
            TeeTimeInvoice invoice;
            TeeTimeInvoice alternateInvoice;

            lock (serialCts)
            {
                invoice = CheckoutData.GetDisplayInvoice();
                alternateInvoice = CheckoutData.GetAlternateDisplayInvoice();

                if (mainRateCount == invoice?.PlayerCount
                    && alternateRateCount == alternateInvoice?.PlayerCount
                    && CheckoutData.IsSplitPaymentOn == isSplitPaymentOn)
                {
                    // When reuse applies, any query still in flight is cancelled so its older
                    // result cannot overwrite the displayed invoice.
                    CancelDisposeQueryInvoiceCts();
                }
                else
                {
                    invoice = null;
                    alternateInvoice = null;
                    // A new token is taken for the new query, and the split payment setting is
                    // stored at once so the next request compares against it.
                    cancelToken = GetQueryInvoiceCancellationToken();
                    CheckoutData.IsSplitPaymentOn = isSplitPaymentOn;
                }
            }

            // A non-null invoice returned from here means reuse; this check makes sure an
            // alternate price is never missing when one is needed.
            if (alternateInvoiceNeeded && alternateInvoice == null)
            {
                invoice = null;
            }

            return (invoice, cancelToken);
        }
        
        /// <summary>
        /// Never throws; any failure, including cancellation, is returned as the exception with a
        /// null invoice.
        /// </summary>
        private
        async Task<(InitialTeeTimeInvoice initialTeeTimeInvoice, Exception exception)> QueryTeeTimeInvoicesAsync(
            int mainRateCount,
            int alternateRateCount,
            int? roundsToHold,
            bool alternateInvoiceNeeded,
            CancellationToken cancelToken)
        {
            Exception exception = null;
            InitialTeeTimeInvoice invoice;

            try
            {
                // Account and facility are refreshed before pricing so the invoice uses current
                // account and facility data.
                await _accountManager.SyncronizeAccountAsync();
                await UpdateFacilityAsync();

                invoice = await _invoiceService.GetTeeTimeInitialInvoiceAsync(CheckoutData.ApplicationId,
                    CheckoutData.FacilityId, CheckoutData.RateId,
                    alternateInvoiceNeeded ? CheckoutData.AlternateRateId : null, 
                    mainRateCount, alternateInvoiceNeeded ? alternateRateCount : 0,
                    roundsToHold, CheckoutData.PrimaryReservationId, CheckoutData.IsIOS);

                // Rate tags for the main invoice are loaded before the result is accepted.
                await UpdateRateTagsAsync(invoice.MainInvoice.RateTagCodes, invoice.MainInvoice.TransportationType);

                // A cancellation that came in during the awaits turns the result into an
                // OperationCanceledException, which ProcessQueryResult then drops.
                cancelToken.ThrowIfCancellationRequested();
            }
            catch (Exception e)
            {
                invoice = null;
                exception = e;
            }

            return (invoice, exception);
        }

        /// <summary>
        /// Checks cancellation and stores invoices in the same lock used by IsNewQueryNeeded, so a
        /// result cannot be stored after a newer request has cancelled it.
        /// </summary>
        private (InitialTeeTimeInvoice invoice, Exception exception) ProcessQueryResult(
            InitialTeeTimeInvoice invoice, Exception exception, CancellationToken cancelToken)
        {
            lock (serialCts)
            {
                if (exception is OperationCanceledException || cancelToken.IsCancellationRequested)
                {
                    // Cancelled results are dropped without an error, so the presenter shows
                    // neither an exception nor a stale invoice.
                    exception = null;
                    invoice = null;
                }
                else
                {
                    if (invoice != null)
                    {
                        CheckoutData.TeeTimeInvoice = invoice.MainInvoice;
                        CheckoutData.AlternateTeeTimeInvoice = invoice.AlternateInvoice;
                    }

                    // Split payment state is checked even when the query failed, because
                    // IsNewQueryNeeded may already have changed the split payment flag.
                    EnsureValidSplitPaymentState();
                    IsQueryingInvoice = false;
                }
            }

            return (invoice, exception);
        }
        #endregion

        /// <summary>
        /// Checkout from the detail screen always evaluates the alternate offer first.
        /// </summary>
        protected virtual void OnContinueToCheckout(object sender, EventArgs args)
        {
            ProceedToCheckout(true);
        }

        protected virtual void ProceedToCheckout(bool considerAlternateTeeTimes, bool requestAuthentication = true)
        {
            // Busy queries or alternate steps block checkout; the flow-end continuation relies on
            // each step clearing its flag before ending the flow.
            if (IsLoading())
                return;

            // Nothing can be bought without a priced invoice.
            if (CheckoutData.GetDisplayInvoice() == null)
                return;

            // Always evaluate if an alternative tee time rate should be offered before
            // proceeding to the checkout.

            if (considerAlternateTeeTimes && InitiateAlternateTeeTime())
                return;

            // Always clear possibly selected donations.
            CheckoutData.Donations = null;

            // A signed-in user who made no choice is treated as choosing to authenticate.
            if (CheckoutData.AuthenticateSelection == AuthenticateSelection.NotSet && _accountManager.IsAuthenticated())
                CheckoutData.AuthenticateSelection = AuthenticateSelection.Authenticate;

            // Proceed to checkout if login is not required.
            if (CheckoutData.AuthenticateSelection == AuthenticateSelection.NotSet
                || (CheckoutData.AuthenticateSelection == AuthenticateSelection.Guest
                    && (string.IsNullOrWhiteSpace(CheckoutData.GuestEmailAddress) 
                        || string.IsNullOrWhiteSpace(CheckoutData.GuestPhoneNumber)))
                || (CheckoutData.AuthenticateSelection == AuthenticateSelection.Authenticate && !_accountManager.IsAuthenticated()))
            {
                // Login is shown when no choice was made, guest contact details are incomplete, or
                // an authenticate choice has no signed-in account; with requestAuthentication
                // false the call simply stops here.
                if (requestAuthentication)
                    AccountPresenter?.PresentLogin();
            }
            else
            {
                // Prolong the hold of a tee time reservation if an alternate tee time
                // rate was selected and the purchase can be completed.
                Action continueNow = () =>
                {
                    // May run on a background task when reached through
                    // ExtendAlternateTeeTimeContinue.
                    DetailPresenter?.ContinueToCheckout();
                };

                // The first checkout after an accepted offer extends the offer and continues after
                // the extension call; later calls continue directly.
                if (ExtendAlternateTeeTimeContinue(continueNow))
                    return;

                continueNow();
            }
        }
    }
}
