/*
 * Shows one day's tee times for a group of facilities and sends taps on them into the checkout
 * flow. Init checks that the facility list matches the configured facility IDs. When it does, the
 * cached list is reused; otherwise the list is fetched and cached under a semaphore.
 * LoadResultsAsync calls LoadTeetimesAvailableAsync, which resolves the selected facilities and
 * queries tee times, plus trade offers when enabled, in parallel. It also stores course-level
 * flags from the response in private fields, which OnItemResultClick reads when it builds checkout
 * details, so a checkout reflects the most recent successful load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using CyleRa.Mobile.Models.DataContracts;
using Cylera.Mobile.Services.Authentication.Models;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Mobile.Services.Common.Managers;
using Cylera.Mobile.Services.Common.Models;
using Cylera.Mobile.TeetimesResult.ViewModels.ViewManagers.Details;
using Cylera.Mobile.TeetimesResult.ViewModels.Utils;
using Cylera.Mobile.TeetimesResult.ViewModels.ViewModels.Details;
using Cylera.Mobile.Services.IoC;
using Cylera.Mobile.TeetimesResult.Models;
using Cylera.Mobile.TeetimesResult.Models.Api;
using Cylera.Mobile.TeetimesResult.Models.FacilitySummaryResult;
using Cylera.Mobile.TeetimesResult.Providers;
using CyleRa.Business.Services.CourseAppsAPI.ApiModels;
using ItemTeetimeResult = Cylera.Mobile.TeetimesResult.Models.ItemTeetimeResult;
using ItemTeetimeResultAPI = CyleRa.Business.Services.CourseAppsAPI.ApiModels.ItemTeetimeResultCourseApp;
using CyleRa.Business.Services.CourseAppsApi;
using CyleRa.Model;

namespace CyleRa.Business.TeetimesResult
{
    public class CustomFacilityTeeTimesDetailsViewModel : FacilityTeeTimesDetailsViewModel
    {

        /// <summary>
        /// Course-level flags copied from the last successful tee-time response; OnItemResultClick
        /// passes them into the checkout details.
        /// </summary>
        private bool _isGuestRateActive = false;
        private int? _guestRate = null;
        private bool _isPartnerBookingActive = false;
        private bool _isFeaturedProductsActive = false;

        public string BookingEngineWelcomeMessage;

        /// <summary>
        /// Starts empty and is filled by Init; LoadTeetimesAvailableAsync calls Init whenever it is
        /// still empty.
        /// </summary>
        public IEnumerable<FacilityFilter> Facilities { get; private set; }

        /// <summary>
        /// Facility IDs used for the tee-time query. Each load replaces them from the filter
        /// provider or, when that yields none, with every facility ID.
        /// </summary>
        public List<int> FacilitiesSelected;

        /// <summary>
        /// Resolved from the locator on every access rather than held.
        /// </summary>
        private ITeeTimesService TeeTimesService { get => Locator.Get<ITeeTimesService>(); }

        private IFacilitiesCache FacilitiesCache => Locator.Get<IFacilitiesCache>();

        #region Double Click Logic

        /// <summary>
        /// Milliseconds within which a second click is treated as a bounce.
        /// </summary>
        private const long MIN_CLICK_INTERVAL = 600;
        private DateTimeOffset lastClickTime;
        private bool isBusy = false;
        /// <summary>
        /// Allows one facility fetch and cache write at a time in Init.
        /// </summary>
        readonly SemaphoreSlim semaphoreSlim = new SemaphoreSlim(1, 1);

        #endregion

        public CustomFacilityTeeTimesDetailsViewModel(int facilityId, IFacilityTeetimeDetailsViewManager viewManager, bool showHotdealsTiles = true, int imagesDaysInCache = 2, int maxPrice = 100, int advanceSearchDaysScope = 7, int? promoCount = null) : base(facilityId, viewManager, showHotdealsTiles, imagesDaysInCache, maxPrice, advanceSearchDaysScope)
        {
            FacilitiesSelected = new List<int>();
            Facilities = new List<FacilityFilter>();
        }

        public async Task Init()
        {
            var facilities = await FacilitiesCache.GetAllAsync().ConfigureAwait(false);

            if (facilities.Any())
            {
                var facilityIds = facilities.Select(r => r.ID);
                // Symmetric difference between the configured and cached IDs. With configured
                // {1,2,3} and cached {1,2}, 3 is left over, the count is 1 and the list is fetched
                // again. Except works on distinct values, so duplicate IDs do not change the
                // count.
                var diffCount = CyleraConfigConstant.FacilityIds.Except(facilityIds).Union(facilityIds.Except(CyleraConfigConstant.FacilityIds)).Count();
                if (diffCount == 0)
                {
                    Facilities = facilities;
                    return;
                }
            }

            // Only the fetch and the cache write are serialized; the cache check above runs
            // outside the lock.
            await semaphoreSlim.WaitAsync();

            try
            {
                bool isIOS = false;
                var teeTimesService = Locator.Get<ITeeTimesService>();
                var facilitiesDto = await teeTimesService.GetFacilitiesInfo(isIOS, CyleraConfigConstant.FacilityIds.ToList()).ConfigureAwait(false);
                Facilities = facilitiesDto;
                await FacilitiesCache.InsertAsync(facilitiesDto).ConfigureAwait(false);
            }
            finally
            {
                semaphoreSlim.Release();
            }
        }

        /// <summary>
        /// Never throws. A failed request is reported to the view manager and an empty
        /// FacilityDetail is returned, so the caller still proceeds to checkout.
        /// </summary>
        protected virtual async Task<FacilityDetail> LoadFacilityAsync(long facilityId)
        {
            FacilityDetail result = null;
            try
            {
                var response = await FacilityApiProvider.GetFacilityDetails(facilityId.ToString());
                response.ThrowException();

                result = response.Result;
            }
            catch (Exception ex)
            {
                viewManager.OnError(ex);
                result = new FacilityDetail();
            }

            return result;
        }

        /// <summary>
        /// Picks one path per tapped tee time. Items with rates open the rate picker, sold-out
        /// items (Available 0) load deals for the next three days, alternate tee times go to
        /// LoadAlternateTeetime, and the rest go to checkout. Items that are not tee times are
        /// ignored.
        /// </summary>
        public async override void OnItemResultClick(ItemResult item)
        {
            if (IsClickBouncing) return;

            var itemResult = item as ItemTeetimeResult;

            if (itemResult != null) 
            { 
                if (itemResult.Rates?.Count > 0)
                {
                    viewManager.ShowMultipleRateItem(itemResult);
                }
                else
                {
                    if (itemResult.Available == 0)
                    {
                        LoadNextDaysDeals(itemResult.Time, 3);
                    }
                    else 
                    { 
                        var itemAlternateTeetime = itemResult as ItemAlternateTeetimeResult;
                        if (itemAlternateTeetime != null)
                        {
                            LoadAlternateTeetime(itemAlternateTeetime);
                        }
                        else
                        {
                            FacilityDetail facilityDetail = FacilityDetails;

                            // Checkout needs the course-app item type for its member-rate flag and
                            // alternate rate ID.
                            var itemResultCourseApp = itemResult as ItemTeetimeResultAPI;
                            if (itemResultCourseApp == null)
                                throw new ArgumentNullException(nameof(itemResultCourseApp));

                            // Results can span several facilities, so a tee time from a facility
                            // other than the one shown loads that facility's own details.
                            if (itemResult.FacilityId != FacilityDetails.ID)
                                facilityDetail = await LoadFacilityAsync(itemResult.FacilityId).ConfigureAwait(false);

                            var details = Util.TeeTimeCheckoutFlowUtil.ConvertToType<FacilityCourseAppDetails>(facilityDetail);
                            // A guest rate applies only when the course has it enabled and this
                            // tee time is a member rate.
                            details.IsGuestRateActive = _isGuestRateActive && itemResultCourseApp.IsMemberRate;
                            details.GuestRate = _guestRate;
                            details.IsPartnerBookingActive = _isPartnerBookingActive;
                            details.AlternateRateId = itemResultCourseApp.AlternateRateId;
                            details.IsFeaturedProductsActive = _isFeaturedProductsActive;

                            viewManager.GoToCheckout(itemResult, details);
                        }                    
                    }
                }
            }
        }

        protected override void OnTeetimesLoaded(FacilityDetail facilityDetails, IList<ItemTeetimeResult> results)
        {
            base.OnTeetimesLoaded(facilityDetails, results);
            AppAnalytics.LogFacilityTeeTimeViewEvent(results, facilityDetails?.Name);
        }

        /// <summary>
        /// A click counts as a bounce if it comes within MIN_CLICK_INTERVAL of the previous check.
        /// Every time-based check resets lastClickTime, bounced or not: with clicks at 0, 400 and
        /// 800 ms, both later clicks bounce, while clicks at 0 and 700 ms both pass. The first
        /// click compares against the default DateTimeOffset and so passes.
        /// </summary>
        protected override bool IsClickBouncing
        {
            get
            {
                if (isBusy)
                {
                    return true;
                }
                else
                {
                    var currentTime = DateTimeOffset.Now;
                    var elapsedTime = currentTime - lastClickTime;
                    lastClickTime = currentTime;
                    return elapsedTime.TotalMilliseconds <= MIN_CLICK_INTERVAL;
                }
            }
        }

        protected override void OnFacilityDetailReceived(FacilityDetail facilityDetails)
        {
            base.OnFacilityDetailReceived(facilityDetails);
            var facilityName = facilityDetails?.Name;
            var facilityIdString = facilityDetails?.ID.ToString();
            // Analytics are sent only when the facility and its name are present.
            if (facilityDetails?.Name != null)
            {
                AppAnalytics.ReportFacilityDetailsViewScreen(facilityDetails.Name, facilityDetails.ID.ToString());
            }
        }

        /// <summary>
        /// The day's tee times come from the app's own search over its selected facilities.
        /// </summary>
        protected override async Task<ResultWrapper> LoadResultsAsync()
            => await LoadTeetimesAvailableAsync(facilityId, Filters, Api, Config, OnItemResultClick, viewManager.ActiveSearchDateCorrected);

        /// <summary>
        /// Returns a wrapper around a null list, so no promoted campaigns are produced here.
        /// </summary>
        protected virtual async Task<ResultWrapper> LoadPromotedCampaignsAsync()
        {
            return new FacilityPromotedCampaignListResults((List<FacilityPromotedCampaign>)null);
        }

        /// <summary>
        /// Builds the result set for the active date. Any exception, including one from either
        /// awaited request, is stored in resultWrapper.Error instead of being thrown.
        /// </summary>
        private async Task<TeetimesAvailableWrapper>
           LoadTeetimesAvailableAsync(
            long facilityId, ITeetimesFiltersProvider filters, ITeetimesApiProvider api, IConfigurationProvider config, Action<ItemResult> onItemResultClick, Action<DateTime> ActiveSearchDateCorrected = null, bool ignoreConfig = false, DateTime? minDate = null, DateTime? maxDate = null, bool? hotdealOnly = null, int pageSize = 800)
        {
            if (!Facilities.Any())
                await Init().ConfigureAwait(false);

            // Lets the view manager pick up the date the filters actually use.
            ActiveSearchDateCorrected?.Invoke(filters.ActiveSearchDate);

            var resultWrapper = new TeetimesAvailableWrapper();


            try
            {
                bool isIOS = false;
                var tasks = new List<Task>();
                var authService = Locator.Get<IAuthenticationService>();
                UserProfile profile = await authService.GetUserProfileAsync(false);

                // Only the course-app filter provider carries a facility selection; with any other
                // provider the previous FacilitiesSelected is kept.
                if (filters is CyleRa.Business.Services.TeetimesResult.TeetimesFiltersProviderCourseApp filtersProvider)
                {
                    ValidateFacilitiesFilterConsistency(filtersProvider);
                    FacilitiesSelected = filtersProvider.FacilitiesSelected?.ToList() ?? new List<int>();
                }

                // An empty selection means all facilities.
                if (!FacilitiesSelected.Any())
                {
                    FacilitiesSelected = Facilities.Select(r => r.ID).ToList();
                }

                TeeTimesPredicate predicate = TeetimesQueryUtil.GetTeeTimesPredicate(facilityId, filters, config, minDate, maxDate, hotdealOnly, pageSize);

                // Without a profile, an empty email address is sent.
                var taskResult = TeeTimesService.GetTeeTimesByFacilities(isIOS, profile?.EmailAddress ?? string.Empty, predicate, FacilitiesSelected);

                Task<HttpQueryResponse<IEnumerable<TradeTimeOffer>>> taskTradeResult = null;
                // Trade offers are requested only when the alternate tee-time workflow is enabled
                // and config is not ignored; both requests then run in parallel.
                if (!ignoreConfig && config?.AlternateTeeTimeWorkflow?.IsEnabled == true)
                {
                    var tradeOfferPredicate = new TradeTimeOfferPredicate
                    {
                        Date = filters.ActiveSearchDate,
                        Facilityid = facilityId
                    };

                    taskTradeResult = api.GetTradeTimeOffersByFacilityAsync(tradeOfferPredicate);
                    tasks.Add(taskTradeResult);
                }

                tasks.Add(taskResult);

                await Task.WhenAll(tasks);

                // The tee-time error takes precedence; a trade-offer error is reported only when
                // the tee-time request succeeded.
                if (!taskResult.Result.Success)
                {
                    resultWrapper.Error = taskResult.Result.Error;
                    resultWrapper.StatusCode = taskResult.Result.StatusCode;
                }
                else if (!ignoreConfig && taskTradeResult != null && !taskTradeResult.Result.Success)
                {
                    resultWrapper.Error = taskTradeResult.Result.Error;
                    resultWrapper.StatusCode = taskTradeResult.Result.StatusCode;
                }
                else
                {
                    var teetimesCollection = taskResult.Result.Result;
                    var teetimesDto = teetimesCollection.TeeTimes;
                    var resultsBase = teetimesDto?.Select(r => (TeeTimeRateset)r).ToList();
                    // A response without tee times ends up in resultWrapper.Error through the
                    // catch below.
                    if (resultsBase == null)
                        throw new ArgumentNullException(nameof(resultsBase));

                    if (!ignoreConfig)
                    {
                        if (taskTradeResult != null)
                            TeetimesQueryUtil.IncludeAlternateTeetimeIfNeededAsync(resultsBase, taskTradeResult.Result.Result, config);
                    }

                    // Splits the rate sets into regular tee times and hot deals; both lists are
                    // then sorted by time.
                    var (teetimes, hotDeals) = Util.TeeTimeCheckoutFlowUtil.ToItemResultListCourseApp(resultsBase, onItemResultClick);

                    resultWrapper.Results = teetimes.Select(r => (ItemTeetimeResult)r).ToList().OrderBy(t => t.Time).ToList();
                    resultWrapper.Hotdeals = hotDeals.Select(r => (ItemTeetimeResult)r).ToList().OrderBy(h => h.Time).ToList();
                    // OnItemResultClick reads these flags at checkout. The welcome message goes to
                    // the view manager, which must implement ITeetimesAdditionalData.
                    _isGuestRateActive = teetimesCollection?.IsGuestRateActive ?? false;
                    // A missing guest rate is stored as 0 rather than null.
                    _guestRate = teetimesCollection?.GuestRate ?? 0;
                    _isFeaturedProductsActive = teetimesCollection?.IsFeaturedProductsActive ?? false;
                    _isPartnerBookingActive = teetimesCollection?.IsPlayerPartnerActive ?? false;
                    ((ITeetimesAdditionalData)viewManager).BookingEngineWelcomeMessage = teetimesCollection?.BookingEngineWelcomeMessage ?? string.Empty;
                }
            }
            catch (Exception ex)
            {
                resultWrapper.Error = ex;
            }

            return resultWrapper;
        }

        #region Multirate

        /// <summary>
        /// Uses the rate ID as the item's unique ID. An AlternateTeeTimeRate becomes an
        /// ItemAlternateTeetimeResult, which OnItemResultClick routes to LoadAlternateTeetime.
        /// </summary>
        public ItemTeetimeResult ToItemTeetimeResult2(TeeTimeRate rate, long facilityId, Action<ItemResult> onItemResultClick)
        {
            var itemUniqueId = rate.TeeTimeRateID.ToString();

            if (rate is Cylera.Mobile.TeetimesResult.Models.Api.AlternateTeeTimeRate)
            {
                return new ItemAlternateTeetimeResult(rate, itemUniqueId, facilityId, onItemResultClick);
            }

            return new ItemTeetimeResult(itemUniqueId, facilityId, onItemResultClick);
        }

        #endregion
        /// <summary>
        /// Resets the provider's selection to every known facility ID when it is null or names an
        /// ID missing from Facilities. With Facilities {10, 20}, a selection of [10, 30] becomes
        /// [10, 20]; an empty selection is left as it is.
        /// </summary>
        private void ValidateFacilitiesFilterConsistency(Services.TeetimesResult.TeetimesFiltersProviderCourseApp filtersProvider)
        {
            if (filtersProvider.FacilitiesSelected?.Select(x => Facilities.Any(y => x == y.ID)).Any(z => !z) != false)
            {
                filtersProvider.FacilitiesSelected = Facilities.Select(r => r.ID).ToArray();
            }
        }
    }
}
