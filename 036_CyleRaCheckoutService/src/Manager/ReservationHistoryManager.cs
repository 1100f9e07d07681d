using CyleRa.Checkout.Model.Reservation;
using CyleRa.Checkout.Service.Presenter;
using CyleRa.Checkout.Service.Util;
using CyleRa.Mobile.Service.TeeTimeRateTag;
using Cylera.Mobile.Services.Authentication.Models;
using Cylera.Mobile.Services.AuthenticationService;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cylera.Mobile.Services.Common;
using Cylera.Mobile.Services.Common.EventArguments;
using CyleRa.Mobile.Models.DataContracts;
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Checkout.Service.Xception;
using CyleRa.Checkout.Service.Model;

namespace CyleRa.Checkout.Service.Manager
{
    /// <summary>
    /// Re-useable reservation history logic: loads and caches the reservation history, reservation
    /// details and cancellation reasons for the authenticated account, and adjusts reservations,
    /// reporting results to the attached presenters.
    /// </summary>
    public class ReservationHistoryManager : IDisposable
    {
        private IReservationConfirmationDetailPresenter _confirmationDetailPresenter;
        private bool _isLoadingReservationDetail;
        private long _lastReservationIdQuery;
        protected IDictionary<long, ReservationConfirmationDetail> detailCache = new ConcurrentDictionary<long, ReservationConfirmationDetail>();

        private IReservationHistoryPresenter _reservationHistoryPresenter;
        private bool _isLoadingReservationHistory;
        protected IDictionary<string, ReservationConfirmationCollection> historyCache = new ConcurrentDictionary<string, ReservationConfirmationCollection>();

        private bool _isQueryingCancellationReasons;
        private bool _isUpdatingReservation;
        private IReservationAdjustorPresenter _reservationAdjustorPresenter;
        protected IList<CancellationReason> cancellationReasonCache = new List<CancellationReason>();

        protected readonly IAuthenticationService _authenticationService;
        protected readonly ICyleRaReservationConfirmationService _reservationService;
        protected readonly CyleRaRateTagService _rateTagService;
        protected readonly IVipAccountManager _vipAccountManager;

        public ReservationHistoryManager(IAuthenticationService authenticationService, ICyleRaReservationConfirmationService reservationService, CyleRaRateTagService rateTagService, IVipAccountManager vipAccountManager)
        {
            _authenticationService = authenticationService;
            _reservationService = reservationService;
            _rateTagService = rateTagService;
            _vipAccountManager = vipAccountManager;
            _authenticationService.AuthenticationError += OnClearAccount;
            _authenticationService.LogOutSuccess += OnClearAccount;
        }

        public void Dispose()
        {
            _authenticationService.AuthenticationError -= OnClearAccount;
            _authenticationService.LogOutSuccess -= OnClearAccount;
        }

        /// <summary>
        /// For just-in-case monitoring tag logic errors responsible for uninformative UI elements. Typically
        /// we would just silently ignore/swallow the error, but non-UI handled errors are considered a "critical
        /// state" but with such limited UX impact we don't actually want to alert the user about the issue but
        /// rather just ride on until the next reservation history refresh.
        /// </summary>
        /// <param name="e">The exception we want to send off somewhere else to tracking/monitoring servic and do something w/ it</param>
        protected virtual void OnNonUiException(Exception e)
        {
            // Here for just in case listener support. If omitted implementation, nothing happens
            // in case of non-ui exceptions
        }

        public static int PageLoadCount { get; set; } = 10;

        public void ClearCache()
        {
            ClearHistoryCache();
            ClearDetailCache();
            ClearCancellationReasonCache();
        }

        private string AuthenticatedEmailAddress { get; set; }

        private VipAccountInformation VipInformation { get; set; }

        public virtual bool IsAuthenticatedAccountVip { get => VipInformation?.IsVip(AuthenticatedEmailAddress) ?? false; }

        protected virtual void OnClearAccount(object sender, EventArgs args)
        {
            // Clearing the email makes in-flight history loads for the old account discard their
            // results.
            AuthenticatedEmailAddress = String.Empty;
            VipInformation = null;
            ClearCache();
        }

        public virtual async Task<string> GetCheckInInstructions(int facilityId)
        {
            return string.Empty;
        }

        #region Reservation Confirmation Details
        /// <summary>
        /// Set this to a created instance of a core implementation of the IReservationConfirmationDetailView,
        /// e.g. ReservationConfirmationDetailPresenter, if you want presenter support for reservation detail
        /// needs
        /// </summary>
        public IReservationConfirmationDetailPresenter ConfirmationDetailPresenter
        {
            protected get => _confirmationDetailPresenter;
            set
            {
                // Unsubscribes from the previous presenter first so replacing it never leaves two
                // presenters triggering queries.
                if (_confirmationDetailPresenter != null)
                {
                    _confirmationDetailPresenter.QueryReservationDetails -= QueryReservationDetails;
                }
                _confirmationDetailPresenter = value;
                if (_confirmationDetailPresenter != null)
                {
                    _confirmationDetailPresenter.QueryReservationDetails += QueryReservationDetails;
                }
            }
        }

        /// <summary>
        /// Remove all cached items entries managed by this instance of ReservationHistoryManager
        /// </summary>
        public void ClearDetailCache()
        {
            detailCache = new ConcurrentDictionary<long, ReservationConfirmationDetail>();
        }

        /// <summary>
        /// Get an item we have stored from a previous query against the confirmation details for
        /// the specified id. We DO NOT assume that any existing entry is valid for a requested
        /// id because we have no idea what the latest is as we have not verified the faciltiy response.
        /// </summary>
        /// <param name="reservationId">The id of the reservation we want to lookup in the cache</param>
        /// <returns></returns>
        public ReservationConfirmationDetail GetCachedDetail(long reservationId)
        {
            ReservationConfirmationDetail result;
            // When the id is absent TryGetValue leaves result null, so a cache miss returns null
            // rather than throwing.
            detailCache.TryGetValue(reservationId, out result);
            return result;
        }

        public bool IsLoadingReservationDetail
        {
            get => _isLoadingReservationDetail;
            private set
            {
                _isLoadingReservationDetail = value;
                ConfirmationDetailPresenter?.UpdateLoadingUi();
            }
        }


        /// <summary>
        /// Extension point for caching reservation details. This won't hurt if applied, but you
        /// can apply different UX logic if you do c;
        /// </summary>
        /// <param name="data"></param>
        protected virtual void CacheTempReservationDetails(IEnumerable<ReservationConfirmation> data)
        {
            foreach (var item in data)
            {
                var reservationId = item.ReservationID;
                if (detailCache.ContainsKey(reservationId))
                {
                    // We already have a cached value for this, no need to cache the temp data
                    continue;
                }

                try
                {
                }
                catch (Exception e)
                {
                    OnNonUiException(e);
                }
            }
        }

        protected virtual void QueryReservationDetails(object sender, ReservationEventArgs eventArgs)
        {
            _lastReservationIdQuery = eventArgs.ReservationId;
            // The id is recorded before the background query starts so that only the most recent
            // request is handed to the presenter; a slower earlier query finishing later is
            // dropped.
            Task.Run(async () => await QueryReservationDetailAsync(eventArgs.ReservationId, eventArgs.IsSanitizedReservation));
        }

        /// <summary>
        /// Primary async method for showing reservation details. This method will be marshalled on a background
        /// thread, so be mindful/careful when updating/modifying any UI elements.
        /// </summary>
        /// <param name="reservationId">Reservation id to query</param>
        /// <returns>A task completing once the reservation detail has been handed to the presenter</returns>
        protected virtual async Task QueryReservationDetailAsync(long reservationId, bool isSanitizedReservation = false)
        {
            var emailAddress = AuthenticatedEmailAddress;
            if (string.IsNullOrWhiteSpace(emailAddress))
            {
                UserProfile user = await _authenticationService.GetUserProfileAsync(false);
                emailAddress = user?.EmailAddress ?? string.Empty;
                if (string.IsNullOrWhiteSpace(emailAddress))
                {
                    ConfirmationDetailPresenter?.OnNotAuthenticated();
                    return;
                }
                AuthenticatedEmailAddress = emailAddress;
            }

            var result = await QueryReservationDetailAsync(emailAddress, reservationId, isSanitizedReservation);
            if (result.Exception != null)
            {
                ConfirmationDetailPresenter?.OnException(result.Exception);
            }
            else if (_lastReservationIdQuery == (result.Data as ReservationConfirmation)?.ReservationID)
            {
                var detail = result.Data;
                AddCheckInTagIfNeeded(detail);
                ConfirmationDetailPresenter?.OnReservation(result.Data);
            }
        }

        protected virtual void AddCheckInTagIfNeeded(ReservationConfirmationDetail detail)
        {
            // Throws if the detail has no facility or no facility tags; the tag is appended every
            // time this runs, so calling it twice on the same detail adds a duplicate.
            var supportsMobileCheckin = detail.Facility.FacilityTags.Where(x => x.FacilityTagCode.Equals("SP")).FirstOrDefault();
            if (supportsMobileCheckin != null)
            {
                if (detail.RateTags == null)
                {
                    detail.RateTags = new List<RateTag>();
                }

                var tag = new RateTag
                {
                    Title = "Mobile Check-In"
                };

                detail.RateTags.Add(tag);
            }
        }

        protected virtual async Task<PassFail<ReservationConfirmationDetail>> QueryReservationDetailAsync(string emailAddress, long reservationId, bool isSanitizedReservation = false, bool forced = false)
        {
            ReservationConfirmationDetail detail = null;
            // defensive coding for data cache corruption aspects
            if (detailCache.TryGetValue(reservationId, out detail) && detail is ShallowReservationConfirmationDetail)
            {
                AddCheckInTagIfNeeded(detail);
                ConfirmationDetailPresenter?.OnReservation(detail);
                // If there is already a valid detail data and it's a sanitized reservation, then must be sanitized.
                // This is needed for querying result from history cache (sanitized) or upcoming cache (maybe sanitized) and still not updated result from API for the first time
                isSanitizedReservation = isSanitizedReservation || detail.IsSanitized;
            }

            var result = new PassFail<ReservationConfirmationDetail>();
            IsLoadingReservationDetail = true;
            try
            {
                // In the event we have a cached value that was a partial button press result we still want to try and repair things so
                // we increase the check to be if the storage value is not the data object, or not the right value we go ahead and query
                if (detail == null || forced || detail is ShallowReservationConfirmationDetail)
                {
                    if (!isSanitizedReservation)
                    {
                        detail = await _reservationService.GetReservationAsync(emailAddress, reservationId);
                    }
                    else
                    {
                        var detailSanitized = await _reservationService.GetReservationSanitizedAsync(reservationId);
                        detail = ToReservationConfirmationDetail(detailSanitized);
                    }

                    if (detail != null)
                    {
                        var invoice = detail.Invoice;
                        // This assumes every returned detail carries an invoice; a sanitized
                        // detail built below always has one.
                        detail.RateTags = await RateTagsUtil.ToRateTagsAsync(_rateTagService, invoice.RateTagCodes, invoice.TransportationType);

                        var reviewInfo = await _reservationService.GetReviewCollectionAsync(detail.Facility.ID);
                        detail.FacilityReviewsCollection = reviewInfo;
                    }

                }

                // A null detail after the query becomes a ReservationNotFoundException, so callers
                // see either data or an exception and never both null.
                result.Data = detail ?? throw new ReservationNotFoundException(emailAddress, reservationId);
            }
            catch (Exception e)
            {
                result.Exception = e;
            }
            // The loading flag is reset after the catch so it goes false on both success and
            // failure.
            IsLoadingReservationDetail = false;
            return result;
        }

        /// <summary>
        /// The reservation's detail for the signed-in customer; throws when it cannot be had.
        /// </summary>
        public virtual async Task<ReservationConfirmationDetail> QueryReservationConfirmationDetailAsync(long reservationId)
        {
            var emailAddress = AuthenticatedEmailAddress;
            if (string.IsNullOrWhiteSpace(emailAddress))
            {
                var user = await _authenticationService.GetUserProfileAsync(false);
                emailAddress = user?.EmailAddress ?? string.Empty;
            }
            var result = await QueryReservationDetailAsync(emailAddress, reservationId);
            return result.ThrowException().Data;
        }

        protected virtual ReservationConfirmationDetail ToReservationConfirmationDetail(ReservationDetailSanitized detailSanitized)
        {
            if (detailSanitized == null)
            {
                return null;
            }
            // Only the player count, facility id and time are copied into the invoice; with no tee
            // time the invoice keeps default facility id and time.
            var invoice = new TeeTimeInvoice()
            {
                PlayerCount = detailSanitized.Players
            };
            if(detailSanitized.TeeTime != null)
            {
                invoice.FacilityID = detailSanitized.TeeTime.FacilityID;
                invoice.Time = detailSanitized.TeeTime.Time;
            }
            // Sanitized details are always reported as confirmed and marked IsSanitized so later
            // queries keep using the sanitized endpoint.
            return new ReservationConfirmationDetail()
            {
                Status = ReservationStatus.Confirmed,
                ReservationID = detailSanitized.ReservationID,
                InventoryChannelID = detailSanitized.ChannelID,
                Facility = detailSanitized.FacilityDetail,
                Invoice = invoice,
                ReservationGroup = detailSanitized.ReservationGroup,
                IsSanitized = true
            };
        }

        /// <summary>
        /// Subclass should override this. Designed to indicate whether or not we only just allow check-in.
        /// Set within custom ShouldShowPayCheckInBtnAsync. Used in GetPayCheckInBtnLabel.
        /// </summary>
        public bool IsNonPaidCheckIn { get; set; }

        /// <summary>
        /// Subclass should override this to add back Coast's "Pay & Check-In" visibility behavior
        /// </summary>
        /// <param name="detail"></param>
        /// <returns></returns>
        public virtual async Task<bool> ShouldShowPayCheckInBtnAsync(ReservationConfirmationDetail detail)
        {
            // consider calling GetAllPlayersAreCheckedInAsync within override
            IsNonPaidCheckIn = (detail as ReservationConfirmation)?.Invoice?.DueAtCourse?.Summary?.Total <= 0;
            return true;
        }

        /// <summary>
        /// Extension point for determining whether all players of the reservation are already checked in,
        /// e.g. to show/hide the pay button based off membership or player labels.
        /// </summary>
        /// <returns></returns>
        public virtual async Task<bool> GetAllPlayersAreCheckedInAsync(ReservationConfirmationDetail detail)
        {
            return false;
        }

        public virtual string GetPayCheckInBtnLabel()
        {
            return IsNonPaidCheckIn
                ? "Check In"
                : "Pay & Check In";
        }

        public virtual async Task<string> GetVendorIDAsync(long facilityID)
        {
            return "g1";
        }
        #endregion Reservation Confirmation Details

        #region Reservation History
        /// <summary>
        /// Set this to a created instance of a core implementation of the IReservationHistoryView,
        /// e.g. ReservationHistoryPresenter, if you want presenter support for refreshing the reservation
        /// history UI elements
        /// </summary>
        public IReservationHistoryPresenter HistoryPresenter
        {
            protected get => _reservationHistoryPresenter;
            set {
                if (_reservationHistoryPresenter != null)
                {
                    _reservationHistoryPresenter.QueryReservationHistory -= QueryReservationHistory;
                }
                _reservationHistoryPresenter = value;
                if (_reservationHistoryPresenter != null)
                {
                    _reservationHistoryPresenter.QueryReservationHistory += QueryReservationHistory;
                }
            }
        }

        protected IList<ReservationConfirmation> SanitizedReservations { get; set; }

        /// <summary>
        /// Remove all cached items entries managed by this instance of ReservationHistoryManager
        /// </summary>
        public void ClearHistoryCache()
        {
            historyCache = new ConcurrentDictionary<string, ReservationConfirmationCollection>();
            SanitizedReservations = null;
        }

        public bool IsLoadingReservationHistory
        {
            get => _isLoadingReservationHistory;
            private set {
                _isLoadingReservationHistory = value;
                HistoryPresenter?.UpdateLoadingUi();
            }
        }

        protected virtual void QueryReservationHistory(object sender, BoolEventArgs eventArgs)
        {
            Task.Run(async () => await LoadReservationHistoryAsync(eventArgs.Value));
        }

        protected virtual async Task LoadReservationHistoryAsync(bool queryMore)
        {
            var emailAddress = AuthenticatedEmailAddress;
            if (string.IsNullOrWhiteSpace(emailAddress))
            {
                UserProfile user = await _authenticationService.GetUserProfileAsync(false);
                emailAddress = user?.EmailAddress ?? string.Empty;
                if (string.IsNullOrWhiteSpace(emailAddress))
                {
                    HistoryPresenter?.RequireAuthentication();
                    return;
                }
                AuthenticatedEmailAddress = emailAddress;
            }

            // In the VIP / Non-VIP UI world we need to go ahead and re-query the API
            // for the type of account and cache it in here every single time we're asked to reload
            // the reservation history
            try
            {
                var vipProductInformation = await _vipAccountManager.GetVipAccountInformationAsync(emailAddress, false);
                VipInformation = vipProductInformation.ThrowException().Data;
            }
            catch (Exception e)
            {
                OnNonUiException(e);
            }

            // This check comes after the VIP refresh so VIP status is updated even when a history
            // load is already running and this call returns early.
            if (IsLoadingReservationHistory)
            {
                return;
            }

            ReservationConfirmationCollection history = null;
            // Have all cached, so we show "nothing" additional
            if (historyCache.TryGetValue(emailAddress, out history) && history != null && history.TotalReservations == history.Reservations.Length)
            {
                // Shows the cached result - but still we make a determination based off the queryMore parameter
                // on if we ignore the result
                if (!queryMore)
                {
                    OnReservationHistoryResult(history);
                }
                return;
            }

            ReservationConfirmationCollection data = null;
            Exception exception = null;

            IsLoadingReservationHistory = true;
            try
            {
                await UpdateReservationHistoryAsync(queryMore, emailAddress);
                historyCache.TryGetValue(emailAddress, out data);
            }
            catch(Exception e)
            {
                exception = e;
            }

            IsLoadingReservationHistory = false;
            // If the account changed or signed out during the await, the result belongs to the old
            // user and is not shown.
            if (emailAddress == AuthenticatedEmailAddress)
            {
                // Shows the network call result
                OnReservationHistoryResult(data, exception);
            }
        }

        protected void OnReservationHistoryResult(ReservationConfirmationCollection data, Exception exception = null)
        {
            if (exception != null) 
			{
                HistoryPresenter?.OnException(exception);
            }
            else if (data != null)
            {
                HistoryPresenter?.UpdateReservationHistoryUi(data);
            }
        }

        protected virtual async Task UpdateReservationHistoryAsync(bool queryMore, string emailAddress)
        {
            ReservationConfirmationCollection current;
            historyCache.TryGetValue(emailAddress, out current);

            // Queries on an empty cache, or when more pages are requested and not all reservations
            // are cached yet; otherwise the cache is left as is.
            if (current == null || queryMore && current.TotalReservations > current.Reservations.Length)
            {
                // The number of non-sanitized reservations already cached is the offset of the next
                // page, e.g. 20 cached with a page size of 10 asks for items 21 to 30.
                var cacheCount = current?.Reservations.Count(r => !r.IsSanitized) ?? 0;

                // PageLoadCount values below 10 are raised to 10, so a page never asks for fewer
                // than 10 items.
                var loadCount = Math.Max(10,PageLoadCount);
                // facilities filtering: here the reservations from the API will only
                // include a certain sets of locales
                var facilitiesFilter = GetFacilitiesFilter();
                var next = await _reservationService.GetReservationsAsync(
                    emailAddress,
                    "Facilities",
                    loadCount,
                    cacheCount,
                    null,
                    "asc",
                    facilitiesFilter);

                // The sanitized reservations are only queried once per cache lifetime because this query is expensive.
                if (SanitizedReservations == null)
                {
                    var getSanitizedReservationsTask = HistoryPresenter?.GetSanitizedReservations(emailAddress);
                    if (getSanitizedReservationsTask != null)
                    {
                        SanitizedReservations = await getSanitizedReservationsTask;
                        if (next != null && SanitizedReservations != null)
                        {
                            foreach (var reservation in SanitizedReservations)
                            {
                                reservation.IsSanitized = true;
                            }
                            var unsanitizedReservations = next.Reservations ?? new ReservationConfirmation[0];
                            //Copy to avoid modifying next
                            var nextCopy = new List<ReservationConfirmation>(unsanitizedReservations);
                            nextCopy.AddRange(SanitizedReservations);

                            next.Reservations = nextCopy.ToArray();
                            // The total grows by the sanitized count so the all-cached check still
                            // compares like with like after merging them in.
                            next.TotalReservations += SanitizedReservations.Count;
                        }
                    }
                }

                UpdateReservationHistoryCache(emailAddress, current, next);
            }
        }

        /// <summary>
        /// Subclass should override this, if applicable
        /// </summary>
        /// <returns></returns>
        protected virtual List<int> GetFacilitiesFilter()
        {
            return new List<int>();
        }

        /// <summary>
        /// Here we do a combo download of current cached data and subsequent cached data,
        /// along with dedupe and also date grouping. The result is a union of the current and
        /// next sets of reservation confirmation data.
        /// </summary>
        /// <param name="current">The current set of reservations in our managed cache</param>
        /// <param name="next">The next reservation confirmation set we queried from the services</param>
        protected void UpdateReservationHistoryCache(string emailAddress, ReservationConfirmationCollection current, ReservationConfirmationCollection next)
        {
            // Drops results that arrived after a sign-out or account switch so they are not cached
            // under the wrong user.
            if (emailAddress != AuthenticatedEmailAddress)
            {
                return;
            }

            if (next == null)
            {
                return;
            }

            // cache all the results in a temporary reservation by confirmation id cache
            CacheTempReservationDetails(next.Reservations);

            var now = DateTime.Now;
            long nowTicks = now.Ticks;
            // move list to array just for easier use for the rest of the processing
            next.Reservations = DedupeReservations(current, next)
                .OrderBy(r => r.Invoice.Time.Ticks >= nowTicks
                        ? r.Invoice.Time.Ticks - nowTicks
                        : 2 * nowTicks - r.Invoice.Time.Ticks).ToArray();

            // Because upcoming items come first, counting stops at the first past item.
            var count = 0;
            for (int i = 0, l = next.Reservations.Length; i < l; i++)
            {
                if (next.Reservations[i].Invoice.Time > now)
                {
                    count++;
                }
                else
                {
                    break;
                }
            }
            next.UpcomingReservationsCount = count;

            historyCache[emailAddress] = next;
        }

        /// <summary>
        /// Here we build an "ordered" collection of items over then back in the original ticket order
        /// so we can get their date grouping, then will resort a last time before caching c;
        /// </summary>
        /// <param name="rcc1"></param>
        /// <param name="rcc2"></param>
        /// <returns></returns>
        private ICollection<ReservationConfirmation> DedupeReservations(ReservationConfirmationCollection rcc1, ReservationConfirmationCollection rcc2)
        {
            // first o(2n)
            IDictionary<long,ReservationConfirmation> dedupe = new Dictionary<long,ReservationConfirmation>();
            foreach (var rcc in new ReservationConfirmationCollection[] { rcc1, rcc2 })
            {
                if (rcc?.Reservations?.Length > 0)
                {
                    foreach (var item in rcc.Reservations)
                    {
                        // Here we insert everything and allow the last one to overwrite
                        // the key / * dedupe here is what we are after * /
                        dedupe[item.ReservationID] = item;
                    }
                }
            }

            // Later collections win on duplicate ids, so the newly fetched page overwrites stale
            // cached entries.
            return dedupe.Values;
        }

        // set by the replenish history function to show amends over cache results
        protected virtual void UpdateReservationHistoryPlayerCount(long reservationId, int count)
        {
            // Since we should have done cache invalidation here, its safe to encapsulate
            // as such
            if (historyCache.TryGetValue(
                AuthenticatedEmailAddress,
                out ReservationConfirmationCollection current)
            )
            {
                foreach (var item in current.Reservations)
                {
                    if (item.ReservationID == reservationId)
                    {
                        // A count of zero means the booking was cancelled, so it is marked voided
                        // and no longer cancellable instead of showing zero players.
                        if (count == 0)
                        {
                            item.EligibleForCancellation = false;
                            item.Status = ReservationStatus.Voided;
                        }
                        else
                        {
                            item.Invoice.PlayerCount = count;
                        }

                        break;
                    }
                }
            }
        }

        #endregion Reservation History

        #region Reservation Adjustor
        public IReservationAdjustorPresenter ReservationAdjustorPresenter
        {
            protected get => _reservationAdjustorPresenter;
            set {
                if (_reservationAdjustorPresenter != null)
                {
                    _reservationAdjustorPresenter.GetCancellationReasons -= GetCancellationReasons;
                    _reservationAdjustorPresenter.AdjustReservation -= AdjustReservation;
                }
                _reservationAdjustorPresenter = value;
                if (_reservationAdjustorPresenter != null)
                {
                    _reservationAdjustorPresenter.GetCancellationReasons += GetCancellationReasons;
                    _reservationAdjustorPresenter.AdjustReservation += AdjustReservation;
                }
            }
        }

        public void ClearCancellationReasonCache()
        {
            cancellationReasonCache = new List<CancellationReason>();
        }

        public bool IsAdjustingReservation() => IsQueryingCancellationReasons || IsUpdatingReservation;

        protected void OnAdjustReservationChange()
        {
            ReservationAdjustorPresenter?.UpdateLoadingUi();
        }

        private bool IsQueryingCancellationReasons
        {
            get => _isQueryingCancellationReasons;

            set
            {
                _isQueryingCancellationReasons = value;
                OnAdjustReservationChange();
            }
        }

        private bool IsUpdatingReservation
        {
            get => _isUpdatingReservation;

            set
            {
                _isUpdatingReservation = value;
                OnAdjustReservationChange();
            }
        }

        protected virtual void GetCancellationReasons(object sender, EventArgs e)
        {
            var cachedReasons = cancellationReasonCache;
            // Only a non-empty cache is served; an empty cache always triggers a new query.
            if (cachedReasons?.Count > 0)
            {
                ReservationAdjustorPresenter?.OnGetCancellationReasonsResult(cachedReasons);
            }
            else
            {
                Task.Run(async () => await GetCancellationReasonsAsync());
            }
        }

        protected virtual async Task GetCancellationReasonsAsync()
        {
            Exception exception = null;
            IList<CancellationReason> reasons = null;
            IsQueryingCancellationReasons = true;
            try
            {
                reasons = await _reservationService.GetReservationCancellationReasons();
                // An empty or null list is treated as a failure so the cache is never replaced
                // with an empty list.
                if (reasons?.Count > 0)
                {
                    cancellationReasonCache = reasons;
                }
                else
                {
                    throw new Exception("Reasons not found");
                }
            }
            catch (Exception e)
            {
                exception = e;
            }
            IsQueryingCancellationReasons = false;

            if (exception != null)
            {
                ReservationAdjustorPresenter?.OnException(exception);
            }
            else
            {
                ReservationAdjustorPresenter?.OnGetCancellationReasonsResult(reasons);
            }
        }

        protected virtual void AdjustReservation(object sender, AdjustReservationEventArgs args)
        {
            Task.Run(() => AdjustReservationAsync(args.ReservationId, args.PlayerCount, args.ReasonId, args.ModifyCancelMessage));
        }

        public virtual async Task<ReservationDetailChange> AdjustReservationAsync(long reservationId, int playerCount, String reasonId, String modifyCancelMessage)
        {
            Exception exception = null;
            ReservationDetailChange detailChange = null;
            IsUpdatingReservation = true;
            try
            {
                // The user profile supplies the guest information sent along with the reservation change
                var userProfile = await _authenticationService.GetUserProfileAsync(false);

                var reservationDetail = new ReservationDetail
                {
                    ReservationId = reservationId,
                    ChannelId = _reservationService.GetChannelId(),
                    Players = playerCount,
                    GuestInfo = new GuestInfo()
                    {
                        FirstName = userProfile.FirstName,
                        LastName = userProfile.LastName,
                        EmailAddress = userProfile.EmailAddress,
                        PhoneNumber = userProfile.PhoneNumber
                    },
                    DetailChangeInformation = new ReservationDetailChange()
                    {
                        Message = modifyCancelMessage
                    }
                };
                detailChange = await _reservationService.UpdateReservation(
                    AuthenticatedEmailAddress,
                    reservationId,
                    reservationDetail,
                    reasonId);

                // We show loading and take a double network hit
                // in order to get the right details to update afterwards
                // We MUST force reload
                PassFail<ReservationConfirmationDetail> refreshPassFail = await QueryReservationDetailAsync(
                                                                        AuthenticatedEmailAddress,
                                                                        reservationId,
                                                                        false,
                                                                        true);
                var detailRefresh = refreshPassFail.ThrowException().Data;
                if (detailRefresh != null)
                {
                    ConfirmationDetailPresenter?.OnReservation(detailRefresh);
                }

                // Since we know we were successful with changing the backend, we go ahead and optimistically update the UI
                UpdateReservationHistoryPlayerCount(reservationId, playerCount);
            }
            catch (Exception e)
            {
                exception = e;
            }
            IsUpdatingReservation = false;
            if (exception != null)
            {
                ReservationAdjustorPresenter?.OnException(exception);
            }
            else
            {
                ReservationAdjustorPresenter?.OnAdjustReservationResult(detailChange, playerCount);
            }
            return detailChange;
        }

        #endregion Reservation Adjustor
    }
}
