/*
 * Loads one facility's tee times for the active search date and pushes them to an
 * IFacilityTeetimeDetailsViewManager. LoadResults starts three loads in parallel: available tee
 * times, sold hot-deal counts and facility details. A continuation on the caller's synchronization
 * context then processes available results, merges sold counts into hot deals, and builds promoted
 * campaigns. When no tee times come back, LoadNextTeetimeAvailable queries facility summaries to
 * offer alternatives: hidden results, the next available date, a nearby search or a private-course
 * form. Search state lives in the shared Filters provider. Item clicks are debounced through
 * IsClickBouncing and the isBusy flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Net;
using System.Net.Http;
using CyleRa.Mobile.Models.DataContracts;

using Cylera.Mobile.Services.Common.Models;
using Cylera.Mobile.Services.IoC;
using Cylera.Mobile.TeetimesResult.Models;
using Cylera.Mobile.TeetimesResult.Models.Api;
using Cylera.Mobile.TeetimesResult.ViewModels.Utils;
using Cylera.Mobile.TeetimesResult.Providers;
using Cylera.Mobile.TeetimesResult.Models.FacilitySummaryResult;

using Cylera.Mobile.Services.Authentication.Models;
using Cylera.Mobile.Services.AuthenticationService;

using Cylera.Mobile.TeetimesResult.ViewModels.ViewManagers.Details;
using Cylera.Mobile.TeetimesResult.ViewModels.ViewModels.TeetimeDetails;


namespace Cylera.Mobile.TeetimesResult.ViewModels.ViewModels.Details
{
    public class FacilityTeeTimesDetailsViewModel
    {

        #region Constructors
        /// <summary>
        /// Each service property calls ServiceLocator on every access, so no instance is cached in
        /// this view model.
        /// </summary>
        protected ITeetimesApiProvider Api => ServiceLocator.Get<ITeetimesApiProvider>();
        protected ITeetimesFiltersProvider Filters => ServiceLocator.Get<ITeetimesFiltersProvider>();
        protected IConfigurationProvider Config => ServiceLocator.Get<IConfigurationProvider>();
        protected IAnnouncementProvider Announcements => ServiceLocator.Get<IAnnouncementProvider>();
        protected readonly IFacilityTeetimeDetailsViewManager viewManager;
        protected IFacilityApiProvider FacilityApiProvider => ServiceLocator.Get<IFacilityApiProvider>();

        protected virtual IAuthenticationService AuthService => ServiceLocator.Get<IAuthenticationService>();

        public FacilityDetail FacilityDetails { get; protected set; }

        public DateTime ActiveSearchDate => Filters.ActiveSearchDate;

        /// <summary>
        /// True only when the private-course feature is enabled in configuration and the loaded
        /// facility carries the Private tag. It is false until FacilityDetails has been loaded.
        /// </summary>
        protected bool IsPrivate
        {
            get
            {
                if (!(Config?.PrivateCourse?.IsEnabled ?? false))
                    return false;

                var tags = FacilityDetails?.FacilityTags;

                return tags != null && TeetimesQueryUtil.ContainsTag(tags, FacilityTags.Private);
            }
        }

		protected readonly int facilityId;
		protected readonly bool showHotdealsTiles;
		protected readonly int imagesDaysInCache;
		protected readonly int maxPrice;
		protected readonly int advanceSearchDaysScope;
        protected int soldoutMaxCount;

		/// <summary>
		/// viewManager is the only required dependency. The other arguments are tuning values with
		/// defaults, and soldoutMaxCount starts at 3 as the fallback cap that TrimSoldoutIfNeeded
		/// uses.
		/// </summary>
		public FacilityTeeTimesDetailsViewModel(
			int facilityId, 
			IFacilityTeetimeDetailsViewManager viewManager,
			bool showHotdealsTiles = true,
            int imagesDaysInCache = 2,
			int maxPrice = 100,
			int advanceSearchDaysScope = 7
		){
			this.facilityId = facilityId;
            this.viewManager = viewManager ?? throw new ArgumentNullException(nameof(viewManager));
			this.imagesDaysInCache = imagesDaysInCache;
			this.showHotdealsTiles = showHotdealsTiles;
			this.maxPrice = maxPrice;
			this.advanceSearchDaysScope = advanceSearchDaysScope;
            soldoutMaxCount = 3;
		}

        /// <summary>
        /// Fetches facility details at most once per instance, because a non-null FacilityDetails
        /// skips the call. Any exception from the fetch, ThrowException, the wrapper setup or the
        /// view manager goes to OnError. The method returns a plain ResultWrapper in every case, so
        /// LoadResults never inspects its slot.
        /// </summary>
        protected virtual async Task<ResultWrapper> LoadFacilityAsync()
        {
            try
            {
                if(FacilityDetails == null)
                {

                    var result = await FacilityApiProvider.GetFacilityDetails(facilityId.ToString());

                    result.ThrowException();

                    // The cache is assigned before the wrapper and callbacks run, so a later
                    // failure in this block still leaves the details cached and they are not
                    // fetched again.
                    FacilityDetails = result.Result;

                    FacilityDetailsWrapper fwrapper = new FacilityDetailsWrapper(FacilityDetails).Initialize(Config);

                    viewManager.OnFacilityDetailReceived(fwrapper);

                   // The subclass hook is isolated so that an exception from an override is
                   // swallowed rather than reported as a load error.
                   try
                   {
                        OnFacilityDetailReceived(FacilityDetails);
                   } catch { }
                }
            }
            catch (Exception ex)
            {
                viewManager.OnError(ex);

            }

            return new ResultWrapper();

        }

        protected virtual void OnFacilityDetailReceived(FacilityDetail facilityDetails)
        {

        }
        #endregion

        #region Load Results

        /// <summary>
        /// Starts a full reload for the current Filters state. Busy is cleared here only when all
        /// three processing steps return true.
        /// </summary>
        public virtual void LoadResults()
        {

            IsBusy(true);

            // Cleared so that a campaign list from the previous date is not shown while the new
            // results load.
            facilityPromotedCampaignList = null;

            // Fire-and-forget; the announcement loads independently of the tee-time tasks.
            LoadTopAnnouncement();

            // The order of this array matters: the continuation reads index 0 as available results
            // and index 1 as sold results.
            Task<ResultWrapper>[] loaderTasks = new Task<ResultWrapper>[]
            {
                LoadResultsAsync(),
                LoadSoldTeetimesAsync(),
                LoadFacilityAsync()

            };

            Task
                .WhenAll(loaderTasks)
                .ContinueWith
                (
                    t => 
                    {
                        var resultAvailableTask = t.Result[0] as TeetimesAvailableWrapper;

                        var resultSoldTask = t.Result[1] as TeetimesSoldWrapper;

                        // The && short-circuits. When ProcessResultTask returns false (error or
                        // empty results), sold tee times and promoted campaigns are not processed
                        // for this load.
                        if
                        (
                            ProcessResultTask(resultAvailableTask) &&
                            ProcessSoldTeetimesTask(resultSoldTask, resultAvailableTask.Hotdeals) &&
                            ProcessPromotedCampaignsTask(resultAvailableTask.PromotedCampaigns)
                        )
                        {
							IsBusy(false);


                        }

                    }, 
                    TaskScheduler.FromCurrentSynchronizationContext()
                );


        }

		protected virtual void OnTeetimesAndFacilityDetailsReceived()
		{
		}

        /// <summary>
        /// Returns true only when the result is valid and non-empty. For an empty result it hands
        /// off to LoadNextTeetimeAvailable on the thread pool and returns false, so that method,
        /// not LoadResults, clears the busy state.
        /// </summary>
        protected virtual bool ProcessResultTask(TeetimesAvailableWrapper result)
        {

            bool valid =  ValidatePosibleErrors(result);

            if (valid)
            {
                if(result.IsEmpty)
                {

                    Task.Run(LoadNextTeetimeAvailable);

                    return false;
                
                }else
                {
                    viewManager?.OnTeetimesLoaded(result.Results);

                    try
                    {
                        OnTeetimesLoaded(FacilityDetails, result.Results);
                    }
                    catch { }

                    return true;

                }

            }else
            {
                return false;
            }

        }

        protected virtual void OnTeetimesLoaded(FacilityDetail facilityDetails, IList<ItemTeetimeResult> results)
        {

        }

        /// <summary>
        /// Returns true whether or not the sold lookup succeeded. A failed sold lookup is reported
        /// through ValidatePosibleErrors but does not stop campaign processing or the busy reset.
        /// </summary>
        protected virtual bool ProcessSoldTeetimesTask(TeetimesSoldWrapper result, IList<ItemTeetimeResult> hotdeals)
        {
            bool valid =  ValidatePosibleErrors(result);

            if (valid)
            {
                // Sold-out entries are trimmed here (trimSoldoutItems is true), unlike the
                // next-days path.
                var hotDealList = FormatSoldTeetimes(hotdeals, result.Results, true);

                viewManager.OnSoldTeetimeInfoReceived(hotDealList);

                return true;

            }else
            {
                return true;
            }
                
     
        }



        /// <summary>
        /// Builds the display model for one campaign. The non-stackable message is passed as null
        /// for stackable campaigns, and the copy action captures the same title that is shown.
        /// </summary>
        protected virtual FacilityPromotedCampaign GetFacilityPromotedCampaign(PromotedCampaign campaign)
        {

            var restriction = campaign.Restrictions;
            var gpOnly = restriction.LanreDorOnly;

            // The title is the LanreDor text for member-only deals, otherwise the marketing label,
            // otherwise the default save-extra text. The same title is what gets copied to the
            // clipboard.
            var promotTitle = gpOnly ? Config?.GPDealText :
                              string.IsNullOrWhiteSpace(campaign.MarketingLabel) ? Config?.SaveExtraDefaultText : campaign.MarketingLabel;


             return new FacilityPromotedCampaign(
                 
                 promotTitle,
                 campaign.Description,
                 TeetimesResultText.ValidDatesHeader,
                 GetFormattedValidDatesString(restriction),
                 TeetimesResultText.ValidTimesHeader,
                 GetFormattedValidTimesString(restriction),
                 
                 TeetimesResultText.ApplicableForMessage,
                 campaign.IsStackable ? null : TeetimesResultText.IsNotStackableMessage,
                 GetFormattedBlackoutDatesHtml(restriction),
                 () => CopyCode(promotTitle),
                 gpOnly

             );
        }

		/// <summary>
		/// Returns an empty string when there are no blackout days. Otherwise it returns the bold
		/// header followed by each day, converted to UTC and formatted as "MMM d, yyyy", joined
		/// with " / ". An empty list yields the header alone.
		/// </summary>
		protected virtual string GetFormattedBlackoutDatesHtml(PromoRestriction campaignRestrictions)
		{
			var blackoutHtml = string.Empty;

			if (campaignRestrictions.BlackoutDays != null)
			{

				blackoutHtml = TeetimesResultText.BlackoutDatesHtmlBold + String.Join(" / ", (from x in campaignRestrictions.BlackoutDays select string.Format("{0:MMM d, yyyy}", x.ToUniversalTime())));

			}


			return blackoutHtml;
		}

		/// <summary>
		/// Only the first valid time period is shown. The "h tt" format drops minutes, so a 9:30
		/// start and a 14:00 end in UTC render as "9 AM - 2 PM". A null or empty list keeps the
		/// default text.
		/// </summary>
		protected virtual string GetFormattedValidTimesString(PromoRestriction campaignRestrictions)
		{
			string validTime = TeetimesResultText.ValidTimesDefault;

			if ( campaignRestrictions.ValidTimePeriods != null )
			{

				var tf = campaignRestrictions.ValidTimePeriods.FirstOrDefault();

				if (tf != null)
				{
					var t1 = string.Format("{0:h tt}", tf.StartTime.ToUniversalTime());

					var t2 = string.Format("{0:h tt}", tf.EndTime.ToUniversalTime());

					validTime = t1 + " - " + t2;
				}

			}

			return validTime;
		}

		/// <summary>
		/// Formats the tee-time date period as "MMM d - MMM d" in UTC, without a year, or falls
		/// back to the default text when the period is null.
		/// </summary>
		protected virtual string GetFormattedValidDatesString(PromoRestriction campaignRestrictions)
		{
			string validDates = TeetimesResultText.ValidDatesDefault;

			if ( campaignRestrictions.TeetimeDatePeriod != null )
			{

				var date1 = string.Format("{0:MMM d}", campaignRestrictions.TeetimeDatePeriod.StartTime.ToUniversalTime());

				var date2 = string.Format("{0:MMM d}", campaignRestrictions.TeetimeDatePeriod.EndTime.ToUniversalTime());

				validDates = date1 + " - " + date2;

			}

			return validDates;
		}

        /// <summary>
        /// Copies the text through the view manager and confirms it with a toast. Either step
        /// throwing is routed to OnError.
        /// </summary>
        protected virtual void CopyCode(string copy)
        {
            try
            {
                
				viewManager?.CopyToClipboard(copy);
                
				ShowToastMessage($"{copy} promo\ncopied to the clipboard!");
            }catch(Exception ex)
            {
               viewManager.OnError(ex);
            }
        }

        protected virtual void ShowToastMessage(string message)
        {
            viewManager?.ShowToastMessage(message);
        }

        /// <summary>
        /// Always returns true, including for a null or empty campaign list, which becomes an empty
        /// list.
        /// </summary>
        protected virtual bool ProcessPromotedCampaignsTask(IList<PromotedCampaign> promotedCampaigns)
        {

            // Campaigns limited to LanreDor members are listed before the others.
            facilityPromotedCampaignList = promotedCampaigns?.OrderByDescending((x) => x.Restrictions.LanreDorOnly)
                                       ?.Select((x) => GetFacilityPromotedCampaign(x))
                                       ?.ToList() ?? new List<FacilityPromotedCampaign>();


            var promotCount = facilityPromotedCampaignList?.Count;

            if(promotCount > 0)
            {
				// The count also picks the plural suffix: 1 gives an empty suffix and 3 gives "s".
				string promoAvaliableTitle = string.Format(TeetimesResultText.PromoAvailable, promotCount, promotCount > 1 ? "s" : string.Empty);

                viewManager.ShowAvaliablePromotedCampaignButton(new FacilityPromotedCampaignsButton(promoAvaliableTitle, () => OnPromotedCampaignClick(promoAvaliableTitle))); ;

                return true;

            }else 
            {
                
                // Null is passed when there are no campaigns, instead of a button.
                viewManager.ShowAvaliablePromotedCampaignButton(null);
                
                return true;

            }

        }


		protected virtual void OnPromotedCampaignClick(string promoAvaliableTitle)
		{
		    SetUpPromotedCampaignsView(promoAvaliableTitle);
		}

		/// <summary>
		/// Guards against a click that arrives after LoadResults reset the list to null and before
		/// campaigns were processed; an empty list is shown in that case.
		/// </summary>
		protected virtual void SetUpPromotedCampaignsView(string promoAvaliableTitle)
		{
			if (facilityPromotedCampaignList == null)
				facilityPromotedCampaignList = new List<FacilityPromotedCampaign>();
			
			viewManager.SetUpPromotedCampaignsView(promoAvaliableTitle, facilityPromotedCampaignList);

			ShowPromotedCampaignsView(true);
		}

		public virtual void ShowPromotedCampaignsView(bool showPromotedCampaigns)
		{
			viewManager.ShowPromotedCampaignsView(showPromotedCampaigns);

		}


        /// <summary>
        /// Runs on the thread pool after an empty result. Two facility-summary queries run
        /// concurrently. The first spans advanceSearchDaysScope days with the user's filters. The
        /// second covers one day with reset = true, so price, players, hot-deal, time and hole
        /// filters are dropped.
        /// </summary>
        protected virtual async Task LoadNextTeetimeAvailable()
        {

            var searchNearyPredicate = GetSearchFacilitySummaryPredicate(advanceSearchDaysScope);

            var noUpcomingVisiblePredicate = GetSearchFacilitySummaryPredicate(1, true);

            var searchNearyTask = Api.GetFacilitySummariesByFacilities(searchNearyPredicate);

            var noUpcomingVisibleTask = Api.GetFacilitySummariesByFacilities(noUpcomingVisiblePredicate);

            await Task.WhenAll( searchNearyTask, noUpcomingVisibleTask);

            var searchNearyResult = searchNearyTask.Result;

            var noUpcomingVisibleResult = noUpcomingVisibleTask.Result;

            List<TeetimeSearchOptions> searchOptions = new List<TeetimeSearchOptions>();

            // A hit on the unfiltered one-day query produces an option that opens the filters
            // through the view manager's ShowFilters action.
            if(noUpcomingVisibleResult.Success && noUpcomingVisibleResult.Result?.ResultCount > 0)
            {
                var item = noUpcomingVisibleResult.Result.Items.FirstOrDefault();

                var searchAvailableOptions = new HiddenResultsSearchOptions(viewManager.ShowFilters, item.AvailableTeeTimes);

                searchOptions.Add(searchAvailableOptions);
            }

            // The private-course form is offered only when no hidden-results option was found. The
            // else branch always ends with at least one option, because the nearby search is added
            // when nothing else matched.
            if(IsPrivate && searchOptions.Count == 0) // if the course is private and there is no alt options
            {


                var profile = await AuthService.GetUserProfileAsync(false);


                // Each configured value is trimmed, and built-in defaults are used when the
                // configuration or value is missing.
                var thankYouUrlKeyWord = Config?.PrivateCourse?.ThankYouUrlKeyWord?.Trim() ?? "thankyou";

                var searchNearyUrlKeyWord = Config?.PrivateCourse?.SearchNearbyUrlKeyWord?.Trim() ?? "searchnearby";


                var url = Config?.PrivateCourse?.CourseUrl?.Trim() ?? "http://apps.example/app_webview/private_course/privateform.html";


                var thankYouUrl = Config?.PrivateCourse?.ThankYouUrl?.Trim() ?? "http://apps.example/app_webview/private_course/privateformredirect.html";

                // The web form uses keyword-matched callbacks. When the thank-you keyword fires, a
                // second form is loaded whose search-nearby keyword calls SearchNearby. A form
                // error swaps in the error form. Both callbacks clear busy.
                var parameters = new PrivateCourseWebFormOption
                {
                    ActionUrlKeyWord = thankYouUrlKeyWord,
                    CallbackAction = () => 
                    {

                        viewManager.OnNoResultsFormLoaded(new PrivateCourseThanksWebFormOption
                        {
                            ActionUrlKeyWord = searchNearyUrlKeyWord,
                            CallbackAction = SearchNearby,
                            Url = thankYouUrl

                        });

                        IsBusy(false);

                    },
                    IsBusyAction = IsBusy,
                    OnErrorAction = (ex) =>
                    {

                        viewManager.OnNoResultsFormLoaded(new PrivateCourseErrorWebFormOption());

                        IsBusy(false);

                    }

                };

                var courseId = facilityId.ToString();

                string name = null;
                string email = null;
                string phone = null;
                string zipcode = null;

                // Without a profile, all four prefill fields stay null. When both profile names
                // are null, the name becomes a single space.
                if(profile != null)
                {
                    name = $"{profile.FirstName} {profile.LastName}";
                    email = profile.EmailAddress;
                    phone = profile.PhoneNumber;
                    zipcode = profile.Address?.PostalCode;
                }


                parameters.Initialize(url, courseId, name, email, phone, zipcode);

                viewManager.OnNoResultsFormLoaded(parameters);

                IsBusy(true);


            }else
            {


                if(searchNearyResult.Success && searchNearyResult.Result?.ResultCount > 0)
                {
                    var item = searchNearyResult.Result.Items.FirstOrDefault();

                    // Picking this option moves the active search date to the earliest date found
                    // and reloads the page.
                    var searchAvailableOptions = new NextAvailableSearchOptions(() =>
                    {
                        Filters.ActiveSearchDate = item.MinDate;
                        LoadResults();
                    }, item.MinDate);

                    searchOptions.Add(searchAvailableOptions);
                }


               if(searchOptions.Count == 0)
                {
                    
                    var searchNearby = new NearBySearchOptions( SearchNearby, advanceSearchDaysScope );

                    searchOptions.Add( searchNearby );

                }

                viewManager.OnNoResultsLoaded(searchOptions);

            }

            IsBusy(false);

        }

        /// <summary>
        /// Uses the facility's coordinates when both are present, labelled "Near {name}" or "Near
        /// location" if the name is blank. Otherwise it falls back to the user's current location.
        /// Sorting switches to ascending distance before the view manager navigates back.
        /// </summary>
        protected virtual void SearchNearby()
        {
            UserPreferedLocation location;

            if( FacilityDetails != null && FacilityDetails.Latitude != null && FacilityDetails.Longitude != null )
            {

                var name = string.IsNullOrWhiteSpace(FacilityDetails.Name) ? "location" : FacilityDetails.Name;

                var lat = FacilityDetails?.Latitude ?? 0.0f;

                var lon = FacilityDetails?.Longitude ?? 0.0f;
                

                location = new UserPreferedLocation { Name = $"Near {name}", Lat = lat, Lon = lon };

            }else
            {
                location = new UserCurrentLocation();
            }

            Filters.Location = location;

            Filters.Sorting = TeetimeSortingType.DistanceAsc;

            viewManager.GoBackAndLoadResults();

        }



        /// <summary>
        /// Builds a summary query restricted to this facility only, with a page size of 800 and
        /// offset 0, expanding RatingSummary and CourseStatistics. With reset set, only the date
        /// range and sorting are kept from the filters.
        /// </summary>
        protected virtual SearchFacilitySummaryPredicate GetSearchFacilitySummaryPredicate(int daysScope, bool reset=false, int pageSize=800)
        {

            var minPrice = Filters.MinPrice;
            
            var maxPrice = Filters.MaxPrice;

            // Prices are sanitized against the constructor cap, and 0 means no bound. With a cap
            // of 100, a filter of 20–100 sends a minimum of "20" and no maximum, because 100 is
            // not below the cap. A minimum of 150 is out of range and becomes 0, so it is sent as
            // null.
            minPrice = ( minPrice >= 0 && minPrice <= this.maxPrice ) ? minPrice : 0;

            maxPrice = ( maxPrice < this.maxPrice && maxPrice >= minPrice ) ? maxPrice : 0;


            var searchMinPrice = reset ? null : ( minPrice > 0 ? minPrice.ToString() : null);

            var searchMaxPrice = reset ? null : ( maxPrice > 0 ? maxPrice.ToString() : null);


			var numPlayers = Filters.Players;

            var searchPlayers = reset ? null : ( numPlayers > 0 ? numPlayers.ToString() : null );

            var ratingType = (string)null;

            var facilityType = reset ? null : ( Filters.HotDealsOnly ? "PPO" : null);


            var correctDate = DataUtils.CorrectFilterDate(Filters.ActiveSearchDate, Config, Filters, viewManager.ActiveSearchDateCorrected);

            var minDate = correctDate.ToString("yyyy-MM-ddTHH:mm");

            // The range ends one second before daysScope days after the corrected start and is
            // formatted to the minute. With daysScope 1 and a start at 00:00, the end is 23:59 of
            // the same day; a start at 14:00 ends at 13:59 the next day.
            var maxDate = correctDate.AddDays(daysScope).AddSeconds(-1).ToString("yyyy-MM-ddTHH:mm");




            var minTime = reset ? null :  Filters.MinHour > 0 ? DataUtils.ConvertHourToString(Filters.MinHour) : null;

            var maxTime =   reset ? null :  Filters.MaxHour > 0 ? DataUtils.ConvertHourToString(Filters.MaxHour) : null;


            var numHoles = Filters.NumberOfHoles;

            var strHoles = reset ? null :  numHoles  switch
                                            {
                                                Holes.H18   => "18",
                                                Holes.H9    => "9",
                                                _            => null
                                            };

            var pageNum = pageSize.ToString();

            var pageOffs = "0";

            var sortBy = TeetimeSortingTypeExtension.GetValue(Filters.Sorting);

            var sortOrder = TeetimeSortingTypeExtension.GetSortDirection(Filters.Sorting).ToString();

            var campaign = (string)null;


            var expand = new ExpandRequest
            {
                ExpansionSettings = { 
                new ExpandSetting() { ExpandPath = "RatingSummary"}, 
                new ExpandSetting() { ExpandPath = "CourseStatistics"}
                }
            };

            var resortId = (string)null;

            var siteId = (string)null;

            var FacilityIdList = new List<int>(){ facilityId };

            return new Cylera.Mobile.TeetimesResult.Models.FacilitySummaryResult.SearchFacilitySummaryPredicate(searchMinPrice, searchMaxPrice, searchPlayers, ratingType, facilityType, minDate, maxDate, minTime, maxTime, strHoles, pageNum, pageOffs, sortBy, sortOrder, campaign, expand, resortId, siteId, null, null, false, FacilityIdList);

        }

        /// <summary>
        /// Pages forward through hot deals in windows of daysInAdvance days. For a corrected day D
        /// and daysInAdvance 3, it searches D+1 to D+3 and stores an action that calls this method
        /// again from D+3, giving D+4 to D+6.
        /// </summary>
        protected virtual void LoadNextDaysDeals(DateTime time, int daysInAdvance=3)
        {

            IsBusy(true);

            time = DataUtils.CorrectFilterDate(time, Config, Filters);

            var searchMinDate = time.AddDays(1);

            var searchMaxDate = searchMinDate.AddDays(daysInAdvance -1);

            // nextDealsAction is an instance field, so each call replaces the action that the view
            // manager receives for "load more".
            nextDealsAction = () => LoadNextDaysDeals(searchMaxDate, daysInAdvance);

            var loaderTasks = new List<Task<ResultWrapper>>()
            {
                LoadNextDaysDealsAsync(searchMinDate, searchMaxDate),
                LoadSoldTeetimesAsync(searchMinDate, searchMaxDate)
            };

            Task.WhenAll(loaderTasks)
                .ContinueWith((t) =>
                    {

                        var resultAvailable = t.Result[0] as TeetimesAvailableWrapper;

                        var resultSold = t.Result[1] as TeetimesSoldWrapper;


                        // Sold-out items are not trimmed here. A null result from
                        // FormatSoldTeetimes counts as "not found".
                        var nextDeals = FormatSoldTeetimes(resultAvailable.Hotdeals, resultSold.Results, false);

                        if(nextDeals?.Count > 0)
                        {
                            viewManager.OnNextDealsInfoReceived(nextDeals, nextDealsAction);

                        }else
                        {

                            viewManager.OnNextDealsInfoNotFound(

                                TeetimesResultText.NextDayResultNotFoundTitle,
                                TeetimesResultText.NextDayResultNotFoundMessage,
                                TeetimesResultText.NextDayResultNotFoundBtn

                            );


                        }

                        // Busy is cleared on both branches once the window has been processed.
                        IsBusy(false);

                }, TaskScheduler.FromCurrentSynchronizationContext());

        }

        /// <summary>
        /// Returns true for a successful result. Otherwise it reports the failure and returns
        /// false. Sold wrappers use the NextDeals handler variants. Handler priority is: an
        /// HttpRequestException goes to the connectivity handler, a non-default status code goes to
        /// the API-result handler, and anything else goes to the general error handler.
        /// </summary>
        protected virtual bool ValidatePosibleErrors(ResultWrapper result)
        {
            if(!result.Success)
            {
                var processError = (Action<Exception>) viewManager.OnError;

                var processError2 = (Action<Exception>) viewManager.OnConnectivityError;

                var processError3 = (Action<Exception, HttpStatusCode>) viewManager.OnApiResultError;



                if(result is TeetimesSoldWrapper)
                {
                    processError = viewManager.OnErrorNextDeals;
                    
                    processError2 = viewManager.OnConnectivityErrorNextDeals;
                
                    processError3 = viewManager.OnApiResultErrorNextDeals;
                }

                if(result.Error is HttpRequestException)
                {

                    processError2?.Invoke(result.Error);
                
                }else if(result.StatusCode != default(HttpStatusCode))
                {
                    processError3?.Invoke(result.Error, result.StatusCode);
                               
                }else
                {
                    processError?.Invoke(result.Error);
                
                }



                return false;

            }else
            {
                return true;
            }

        }

        /// <summary>
        /// Same query helper as LoadResultsAsync but over an explicit date range with no
        /// date-correction callback, used by the next-days paging.
        /// </summary>
        protected virtual async Task<ResultWrapper> LoadNextDaysDealsAsync(DateTime minDate, DateTime maxDate)
        {
            var resultWrapper = await Cylera.Mobile.TeetimesResult.ViewModels.Utils.TeetimesQueryUtil.LoadTeetimesAvailableAsync(facilityId, Filters, Api, Config, OnItemResultClick, null, true, minDate, maxDate, true, 800);

            return resultWrapper;

        }



        protected virtual async Task<ResultWrapper> LoadResultsAsync()
        {
            var resultWrapper = await Cylera.Mobile.TeetimesResult.ViewModels.Utils.TeetimesQueryUtil.LoadTeetimesAvailableAsync(facilityId, Filters, Api, Config, OnItemResultClick, viewManager.ActiveSearchDateCorrected, false);

            return resultWrapper;

        }

        /// <summary>
        /// Returns sold counts keyed by tee-time id. On any failure the error goes to ReportError
        /// and an empty dictionary is returned rather than an exception, so LoadResults still
        /// receives a wrapper.
        /// </summary>
        protected virtual async Task<ResultWrapper> LoadSoldTeetimesAsync(DateTime? minDate=null, DateTime? maxDate=null)
        {

            var itemTeetimes = new Dictionary<int, ItemTeetimeResult>();

            try
            {
                var takenFacilityId = facilityId.ToString();

                var start = minDate?? Filters.ActiveSearchDate;

                var searchStart = Cylera.Mobile.TeetimesResult.ViewModels.Utils.DataUtils.CorrectFilterDate(start, Config, Filters, viewManager.ActiveSearchDateCorrected);

                var startDate = $"{searchStart:yyyy-MM-ddTHH:mm}";

                // The range runs from the corrected start to 23:59:59, either on the start's own
                // day or on maxDate's day. A start of 14:00 with no maxDate gives 14:00 to 23:59
                // that day.
                var searchEnd = maxDate == null ? new DateTime(searchStart.Year, searchStart.Month, searchStart.Day, 23, 59, 59) : new DateTime(maxDate.Value.Year, maxDate.Value.Month, maxDate.Value.Day, 23, 59, 59);

                // When the computed end is not after the start, the end is taken from maxDate plus
                // one day minus one second.
                var endDate = searchEnd > searchStart ? $"{searchEnd:yyyy-MM-ddTHH:mm}" : $"{maxDate.Value.AddDays(1).AddSeconds(-1):yyyy-MM-ddTHH:mm}";



                var timeMin = Filters.MinHour;

                var timeMax = Filters.MaxHour;

                var fromTime = timeMin > 0 ? Cylera.Mobile.TeetimesResult.ViewModels.Utils.DataUtils.ConvertHourToString(timeMin) : null;

                var toTime = timeMax > 0 ? Cylera.Mobile.TeetimesResult.ViewModels.Utils.DataUtils.ConvertHourToString(timeMax) : null;



                var numHoles = Filters.NumberOfHoles;

                var strHoles = numHoles  switch
                                                {
                                                    Holes.H18   => "18",
                                                    Holes.H9    => "9",
                                                    _            => null
                                                };

                // Price bounds are always sent as null for sold lookups, so price filters do not
                // narrow sold counts.
                var strMinPrice = (string)null;

                var strMaxPrice = (string)null;



                var predicate = new TeetimeSoldPredicate(takenFacilityId, startDate, endDate, fromTime, toTime, strHoles, strMinPrice, strMaxPrice);

                var resultApi = await Api.GetSoldTeeTimesByFacility(predicate);

                if(!resultApi.Success)
                {
                    throw resultApi.Error;
                }

                foreach(var item in resultApi.Result)
                {
                    // When the API returns the same id more than once, the first entry is kept and
                    // later duplicates are ignored.
                    if(!itemTeetimes.ContainsKey(item.Id))
                    {

                        itemTeetimes[item.Id] = new ItemTeetimeResult(item.Id.ToString(), this.facilityId, OnItemResultClick)
                        {
                            Sold = item.Amount,
                            Time = item.Time,
                            IsHotDeal = true
                        };

                    }
                }

            }catch(Exception hex)
            {
                viewManager.ReportError(hex);
                itemTeetimes = new Dictionary<int, ItemTeetimeResult>();
            }



            var wrapper = new TeetimesSoldWrapper
            {
                Results = itemTeetimes
            };

            return wrapper;

        }



        #region Load Top Announcement
        /// <summary>
        /// Runs on the thread pool. The view manager is called only when the announcement config
        /// has a top announcement; otherwise nothing is shown.
        /// </summary>
        public virtual void LoadTopAnnouncement()
        {

            Task.Run( async () => {

                var announcementConfig = await ResultsViewModel.GetAnnouncementConfigAsync(Announcements);

                //PROCESS ADS
                var topAnnouncement = announcementConfig?.TopAnnouncement;
                
                if(topAnnouncement != null)
                {

                    var topAds = new ItemAdsResult(topAnnouncement.Id, topAnnouncement.Url, OnTopAddClick);

					viewManager.OnTopAnnouncementLoaded(topAds);

                }

            });

        }

        protected virtual void OnTopAddClick(ItemResult obj)
        {

        }
        #endregion
        #endregion
        #region Date Scrollers

        public string ActiveSearchDateFormatted => DateUtils.FormatSearchActiveDate(Filters.ActiveSearchDate);

		/// <summary>
		/// Changing the date always triggers a full reload through LoadResults.
		/// </summary>
		public virtual void SetSearchDate(DateTime datetime){
			Filters.ActiveSearchDate = datetime;
			LoadResults();
		}

		/// <summary>
		/// Debounced. IsClickBouncing also records this tap time, so a tap here counts toward the
		/// interval for item clicks too.
		/// </summary>
		public virtual void ExploreNextDays()
        {

            if(IsClickBouncing) return;

            LoadNextDaysDeals(Filters.ActiveSearchDate);

        }

		public virtual void GotoNextDay(){
			SetSearchDate(Filters.ActiveSearchDate.AddDays(1));
		}

		public virtual void GotoPrevtDay(){
			SetSearchDate(Filters.ActiveSearchDate.AddDays(-1));
		}

		/// <summary>
		/// Mirrors the busy state into a field so that IsClickBouncing can reject clicks while a
		/// load is running.
		/// </summary>
		private void IsBusy(bool busy)
		{
			isBusy = busy;
			viewManager.IsBusy(busy);
		}

        #endregion
        #region Results Model

        /// <summary>
        /// Static, so one predicate is shared by every instance. When it is unset, no tee time
        /// counts as sponsored.
        /// </summary>
        public static Func<ItemTeetimeResult, bool> IsTeetimeSponsoredFunc { get; set; }

        public virtual bool IsTeetimeSponsored(ItemTeetimeResult teetime)
        {
            return IsTeetimeSponsoredFunc?.Invoke(teetime) ?? false;
        }


        /// <summary>
        /// Created once per instance on first access. The same list object is returned afterwards,
        /// so changes made by callers persist.
        /// </summary>
        public IList<TeeTimesFilterType> ActiveFilters => activeFilters ?? (activeFilters = new List<TeeTimesFilterType>()
        {
            TeeTimesFilterType.Privacy,
            TeeTimesFilterType.Time,
            TeeTimesFilterType.PlayersCount,
            TeeTimesFilterType.Price,
             TeeTimesFilterType.HotDeals,
        });

        /// <summary>
        /// Runs the alternate-teetime load on the thread pool, passing IsBusy and the view
        /// manager's checkout and error callbacks for the helper to call.
        /// </summary>
        protected virtual void LoadAlternateTeetime(ItemAlternateTeetimeResult alternateTeetime)
        {
            Task.Run(() =>

                Cylera.Mobile.TeetimesResult.ViewModels.Utils.TeetimesQueryUtil.LoadAlternateTeetimeAsync(
                    alternateTeetime, 
                    Api, 
                    FacilityDetails, 
                    IsBusy,
                    viewManager.GoToCheckout,
                    viewManager.OnAlternateTeetimeError
                )
            );
            
        }

		#endregion

        #region Private Data and Methods
        private Action nextDealsAction;

        /// <summary>
        /// Debounce window in milliseconds, compared inclusively in IsClickBouncing.
        /// </summary>
        private const long MIN_CLICK_INTERVAL = 600;

        private DateTimeOffset lastClickTime;

        private bool isBusy;

        private IList<TeeTimesFilterType> activeFilters;

        protected List<FacilityPromotedCampaign> facilityPromotedCampaignList;

        /// <summary>
        /// Merges hot deals into the sold dictionary in place: matching entries get the deal's
        /// details, time, price, availability and player rule, and unmatched hot deals are added.
        /// Non-hot-deal items are skipped. Ids go through int.Parse, so a non-numeric id throws.
        /// Returns null when either input is null.
        /// </summary>
        protected virtual List<ItemTeetimeResult> FormatSoldTeetimes(IList<ItemTeetimeResult> items, IDictionary<int, ItemTeetimeResult> itemsSold, bool trimSoldoutItems)
        {

            if (items is null || itemsSold is null)
                return null;

            foreach (var item in items)
            {
                if (item.IsHotDeal)
                {
                    if (itemsSold.TryGetValue(int.Parse(item.Id), out  var existingItem))
                    {
                        existingItem.Details = item.Details;
                        existingItem.Time = item.Time;
                        existingItem.PriceFormatted = item.PriceFormatted;
                        existingItem.Available = item.Available;
                        existingItem.PlayerRule = item.PlayerRule;
                    }
                    else
                    {
                        itemsSold[int.Parse(item.Id)] = item;
                    }
                }
            }

            // The second OrderBy re-sorts the whole sequence. Because LINQ ordering is stable, the
            // result puts items that are not sold out first and sold-out items last, with each
            // group ordered by time.
            var hotdealList = itemsSold.Values.OrderBy(x => x.Time).OrderBy(x => x.IsSoldOut).ToList();


            if (trimSoldoutItems)
            {
                hotdealList = TrimSoldoutIfNeeded(hotdealList);
            }

            return hotdealList;

        }

        /// <summary>
        /// With the ordering FormatSoldTeetimes produces, sold-out items sit at the tail, so
        /// removing from the end drops only the latest sold-out items. For example, 5 sold out with
        /// a cap of 3 gives an overflow of 2, and the last 2 entries are removed. The view
        /// manager's cap is used when positive; otherwise soldoutMaxCount is used.
        /// </summary>
        protected virtual List<ItemTeetimeResult> TrimSoldoutIfNeeded(List<ItemTeetimeResult> hotdealList)
        {
            var maxSoldoutItemCount = viewManager?.MaxSouldOutItemCount ?? soldoutMaxCount;
            maxSoldoutItemCount = maxSoldoutItemCount > 0 ? maxSoldoutItemCount : soldoutMaxCount;
            var soldoutCount = hotdealList.Count(x => x.IsSoldOut);
            if (soldoutCount > maxSoldoutItemCount)
            {
                var overflow = soldoutCount - maxSoldoutItemCount;
                hotdealList.RemoveRange(hotdealList.Count - overflow, overflow);
            }
            return hotdealList;

        }

        protected virtual void OnNextDealsInfoReceived(List<ItemTeetimeResult> items)
        {

            viewManager.OnNextDealsInfoReceived(items, nextDealsAction);

        }

        /// <summary>
        /// Returns true while busy, without recording the tap. Otherwise it records the current
        /// time and returns true when this tap falls within 600 ms of the previous recorded one.
        /// The first tap compares against the default time and passes. Taps at 0, 500 and 1000 ms
        /// bounce the second and third, because each tap resets the reference.
        /// </summary>
        protected virtual bool IsClickBouncing
        {
            get
            {

                if(isBusy)
                {
                    return true;
                }

                var nowTimestamp = DateTimeOffset.Now;

                var timeDiff = nowTimestamp - lastClickTime;

               	lastClickTime = nowTimestamp;

                return timeDiff.TotalMilliseconds <= MIN_CLICK_INTERVAL;

            }

        }

        /// <summary>
        /// Handling is chosen in priority order. Items with several rates open the rate chooser.
        /// Items with zero availability page hot deals forward from that item's time. Alternate tee
        /// times go through LoadAlternateTeetime. Everything else goes straight to checkout with
        /// the cached facility details.
        /// </summary>
        public virtual void OnItemResultClick(ItemResult item)
        {

            if(IsClickBouncing) return;


            var itemTime = item as ItemTeetimeResult;

            if(itemTime.Rates?.Count > 0)
            {

                viewManager.ShowMultipleRateItem(itemTime);

            }
            else if( itemTime.Available == 0 )
            {

                LoadNextDaysDeals(itemTime.Time);
            
            }else
            {

                if( itemTime is ItemAlternateTeetimeResult alternateResult)
                {
                    LoadAlternateTeetime(alternateResult);
                
                }else
                {
                    viewManager.GoToCheckout(itemTime, FacilityDetails);
                }

            }

        }
        #endregion

    }
}
