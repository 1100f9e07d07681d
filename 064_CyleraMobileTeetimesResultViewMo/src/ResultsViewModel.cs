/*
 * Turns the user's tee-time search filters into a facility summary query, fetches the results
 * through the API provider and hands the converted list to an IResultViewManager. LoadResults
 * decides whether a fetch is due from the forced flag, the filtersChanged flag set by the
 * FilterChanged handler and the provider's refresh check on CacheInfo. GetResultsAsync then builds
 * either a geographic or a single-course predicate, reports each failure to the view manager once,
 * and records CacheInfo for the next refresh check. Items are indexed after conversion, and
 * OnItemAppearedOnScreen uses the index to mark each item's first appearance per list or map view.
 * Dispose must be called to remove the FilterChanged subscription made in the constructor.
 */
using Plugin.Settings.Abstractions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Cylera.Mobile.TeetimesResult.Providers;
using Cylera.Mobile.TeetimesResult.Models;
using Cylera.Mobile.TeetimesResult.Models.FacilitySummaryResult;
using Cylera.Mobile.Services.IoC;
using Cylera.Mobile.TeetimesResult.ViewModels.ViewModels;
using Cylera.Mobile.TeetimesResult.ViewModels.Utils;
using Cylera.Mobile.Services.Common.Models;

namespace Cylera.Mobile.TeetimesResult.ViewModels
{
    /// <summary>
    /// Results view model.
    /// </summary>
    public class ResultsViewModel : BaseSearchResultsViewModel, IDisposable
    {
        /// <summary>Key for Advertisemenent</summary>
        public const string AdsKey = "AdsKey";
        /// <summary>
        /// Upper limit for the price filters; GetResultsAsync drops a minimum above it and a
        /// maximum at or above it, so either bound then goes unset.
        /// </summary>
        public const int MaxPrice = 100;
        /// <summary>
        /// Gets the view manager.
        /// </summary>
        /// <value>The view manager.</value>
        protected IResultViewManager viewManager;
        
        /// <summary>
        /// Gets a value indicating whether this instance is media on.
        /// </summary>
        /// <value><c>true</c> if this instance is media on; otherwise, <c>false</c>.</value>
        public bool IsMediaOn { get { return Filters.MediaOn; } }

        /// <summary>
        /// Gets the API.
        /// </summary>
        /// <value>The API.</value>
        public virtual ITeetimesApiProvider Api
        {
            // Each read of this and the provider properties below asks the ServiceLocator again,
            // so two reads in one method are two separate lookups.
            get { return ServiceLocator.Get<ITeetimesApiProvider>(); }
        }

        /// <summary>
        /// Gets the filter.
        /// </summary>
        /// <value>The filter.</value>
        public virtual ITeetimesFiltersProvider Filters
        {
            get { return ServiceLocator.Get<ITeetimesFiltersProvider>(); }
        }

        /// <summary>
        /// Gets the config.
        /// </summary>
        /// <value>The config.</value>
        public virtual IConfigurationProvider Config
        {
            get { return ServiceLocator.Get<IConfigurationProvider>(); }
        }

        /// <summary>
        /// Gets the geolocator.
        /// </summary>
        /// <value>The geolocator.</value>
        public virtual IGeolocatorProvider Geolocator
        {
            get { return ServiceLocator.Get<IGeolocatorProvider>(); }
        }

        /// <summary>
        /// Gets the announcement.
        /// </summary>
        /// <value>The announcement.</value>
        public virtual IAnnouncementProvider Announcements
        {
            get { return ServiceLocator.Get<IAnnouncementProvider>(); }
        }

        /// <summary>
        /// Gets the teetime summary config.
        /// </summary>
        /// <value>The teetime summary config.</value>
        public virtual ITeetimeSummaryConfiguration TeetimeSummaryConfiguration
        {
            // Yields null when no configuration provider is registered.
            get { return Config?.TeetimeSummary; }
        }

        /// <summary>
        /// Gets the general provider.
        /// </summary>
        /// <returns>The general provider.</returns>
        public virtual ITeetimesGeneralProvider GeneralProvider 
        {
            // Receives the on-screen appearance reports forwarded by the protected
            // OnItemAppearedOnScreen overload.
            get { return ServiceLocator.Get<ITeetimesGeneralProvider>(); }
        }

        /// <summary>
        /// Gets a value to indicate whether this instance is time to refresh.
        /// </summary>
        /// <value>True if this instance is time to refresh, otherwise false.</value>
        protected bool IsTimeToRefresh => Api?.IsTimeToRefresh(CacheInfo?.Id) ?? true;

        /// <summary>
        /// Gets the active search date.
        /// </summary>
        /// <value>The active search date.</value>
        public DateTime ActiveSearchDate { get { return Filters.ActiveSearchDate; } }

        /// <summary>
        /// Gets or sets the cache info.
        /// </summary>
        /// <value>The cache info.</value>
        public ResultCacheInfo CacheInfo { get; set; }

        /// <summary>
        /// The filterss changed.
        /// </summary>
        private volatile bool filtersChanged;

        /// <summary>
        /// Whether the featured course row is required.
        /// </summary>
        protected bool showFeaturedCourse;

        /// <summary>Whether the last recording of item appearance on screen was from map. </summary>
        protected bool previousReportingFromMap;

        /// <summary>A set of keys to reported items on screen</summary>
        protected HashSet<int> displayedItemKeys;
        /// <summary>
        /// Initializes a new instance of the <see cref="T:Cylera.Mobile.TeetimesResult.ViewModels.ResultsViewModel"/> class.
        /// </summary>
        /// <param name="viewManager">View manager.</param>
        /// <param name="showFeaturedCourse">Whether the featured course row is visible</param>
        public ResultsViewModel(IResultViewManager viewManager, bool showFeaturedCourse = true)
        {
            // A null view manager fails construction at once, because every load, error and busy
            // report goes through it.
            this.viewManager = viewManager ?? throw new ArgumentNullException("viewManager");
            this.showFeaturedCourse = showFeaturedCourse;

            // The filters provider holds a reference to this instance through the handler until
            // Dispose removes it.
            Filters.FilterChanged += OnFilterChanged;
        }

        /// <summary>
        /// Raises the filter changed event.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        protected virtual void OnFilterChanged(object sender, FilterChangedEventArgs e)
        {
            // Only marks the results stale; the next LoadResults call decides whether to fetch,
            // and GetResultsAsync clears the flag when it finishes.
            filtersChanged = true;
        }
        /// <summary>
        /// Loads the results.
        /// </summary>
        /// <param name="force">Whether to force load.</param>
        public virtual void LoadResults(bool force)
        {
            // Equivalent to force || (filtersChanged && !IsTimeToRefresh): a filter change forces
            // a fetch even while the cache is still considered fresh.
            force = force ? force : filtersChanged && !IsTimeToRefresh;
            // So a fetch starts when forced, when filters changed, or when the cache is due; with
            // a null Api or no CacheInfo id outcome, IsTimeToRefresh falls back to true.
            if (force || IsTimeToRefresh)
            {
                // Runs on a thread-pool task without awaiting it; the refresh state is read here,
                // before the fetch replaces CacheInfo, and passed down with the result list.
                Task.Run(() => GetResultsAsync(force, this.IsTimeToRefresh));
            }
        }

        /// <summary>
        /// Sets the search date.
        /// </summary>
        /// <param name="datetime">Datetime.</param>
        public virtual void SetSearchDate(DateTime datetime)
        {
            Filters.ActiveSearchDate = datetime;
            // Changing the date always forces a reload, whatever the refresh state.
            LoadResults(true);
        }

        /// <summary>
        /// Gets the display date.
        /// </summary>
        /// <value>The display date.</value>
        public string ActiveSearchDateFormatted
        {
            // Read on demand, so it follows any later change to the filter date.
            get { return DateUtils.FormatSearchActiveDate(Filters.ActiveSearchDate); }
        }

        /// <summary>
        /// Gets the results async.
        /// </summary>
        /// <returns>The results async.</returns>
        /// <param name="force">If set to <c>true</c> force.</param>
        protected virtual async Task GetResultsAsync(bool force = true, bool IsTimeToRefresh = false, int pageSize = 800)
        {
            // These calls sit outside the try, so the view is set busy and shown the current
            // location and date before any query is built.
            viewManager.IsBusy(true);
            viewManager.UserPreferedLocationCorrected(Filters.Location);
            viewManager.ActiveSearchDateCorrected(Filters.ActiveSearchDate);
            bool exceptionHandled = false;
            try
            {
                var location = Filters.Location;
                // Any location that is not a specific facility, including the user's current
                // position, is searched by coordinates.
                bool byGeo = !(location is FacilityLocation);
                
                int minP = Filters.MinPrice;
                int maxP = Filters.MaxPrice;

                // Out-of-range values become 0, which means no bound: a minimum of 120 becomes 0,
                // and a maximum of 100, or 60 with a minimum of 80, also becomes 0.
                minP = (minP >= 0 && minP <= MaxPrice) ? minP : 0;
                maxP = (maxP < MaxPrice && maxP >= minP) ? maxP : 0;
                // Zero bounds become null so the predicate leaves those parameters out.
                string pricemin = (minP > 0) ? minP.ToString() : null;
                string pricemax = (maxP > 0) ? maxP.ToString() : null;

                int players = Filters.Players;
                string playercount = players > 0 ? players.ToString() : null;
                // Unset switches become null, so the query is not narrowed by facility or rate
                // tags.
                string facilitytags = Filters.PrivateCoursesOnly ? "PRIVATE" : null;
                string ratetags = Filters.HotDealsOnly ? "PPO" : null;

                // The date may be adjusted before use, and the adjustment is reported back through
                // the view manager's ActiveSearchDateCorrected callback.
                var date = DataUtils.CorrectFilterDate(Filters.ActiveSearchDate, Config, Filters, viewManager.ActiveSearchDateCorrected);
                string datemin = $"{date:yyyy-MM-ddTHH:mm}";
                // The window ends one second short of a full day after the start, so a start of
                // 00:00 gives 00:00 to 23:59 once formatted to minutes.
                string datemax = $"{date.AddDays(1).AddSeconds(-1):yyyy-MM-ddTHH:mm}";

                // An hour of 0 means no time bound.
                string timemin = Filters.MinHour > 0 ? DataUtils.ConvertHourToString(Filters.MinHour) : null;
                string timemax = Filters.MaxHour > 0 ? DataUtils.ConvertHourToString(Filters.MaxHour) : null;

                Holes holes = Filters.NumberOfHoles;
                // Only the nine and eighteen hole settings narrow the search; any other value
                // sends null.
                string holecount = holes == Holes.Nine ? "9" : holes == Holes.Eighteen ? "18" : null;

                var take = pageSize.ToString();
                // Always asks for the first page, with pageSize items (800 by default).
                var skip = "0";
                var sortby = Filters.Sorting.GetValue();
                var sortdirection = Filters.Sorting.GetSortDirection().ToString();
                var ratetype = default(string);
                var options = new CyleRa.Mobile.Models.DataContracts.ExpandRequest { ExpansionSettings = {
                                                           new CyleRa.Mobile.Models.DataContracts.ExpandSetting { ExpandPath = "RatingSummary" },
                                                           new CyleRa.Mobile.Models.DataContracts.ExpandSetting { ExpandPath = "CourseStatistics" }} };
                var fields = default(string);
                var tradeonly = default(string);

                var promotedCampaignsOnly = Filters.PromotedCampaignsOnly;

                BaseSearchFacilitySummaryPredicate predicate;

                if (byGeo)
                {
                    // The cast drops the fraction, so 12.7 miles is sent as 12.
                    int proximity = (int)Filters.DistanceInMiles;
                    // The user's current position is resolved fresh on every search rather than
                    // taken from the stored filter.
                    if (location is UserCurrentLocation)
                    {
                        try
                        {
                            // A null response or a failed query both reach the catch below as
                            // exceptions.
                            var query = await this.GetCurrentLocation();
                            // query returns null.
                            if (query == null) {
                                throw new Exception("Location query returns null.");
                            }
                            if (query.Success)
                            {
                                location = query.Result;
                            }
                            else
                            {
                                // error on location query
                                throw query.Error;
                            }
                        }
                        catch (Exception ex)
                        {
                            // Set before reporting so the outer catch does not also send this
                            // failure to OnError.
                            exceptionHandled = true;
                            viewManager.OnCurrentLocationError(ex);
                            // Rethrown so the outer catch ends the search; no query is made
                            // without coordinates.
                            throw ex;
                        }
                    }
                    float latitude = (float)location.Lat;
                    float longitude = (float)location.Lon;
                    // The geographic branch assigns its own expand request with the same two paths
                    // as the default.
                    options = new CyleRa.Mobile.Models.DataContracts.ExpandRequest { ExpansionSettings = {                                                          
                                                      new CyleRa.Mobile.Models.DataContracts.ExpandSetting { ExpandPath = "RatingSummary" },
                                                      new CyleRa.Mobile.Models.DataContracts.ExpandSetting { ExpandPath = "CourseStatistics" }} };

                    predicate = new SearchFacilitySummaryByGeoPredicate(
                           pricemin, pricemax, playercount, facilitytags, ratetags, datemin, datemax, timemin, timemax,
                           holecount, take, skip, sortby, sortdirection, ratetype, options, fields, tradeonly,
                           latitude, longitude, false, proximity, promotedCampaignsOnly);
                }
                else {
                    // A facility search asks for exactly one course by its id, with no
                    // coordinates.
                    var ids = new List<int> { (location as FacilityLocation).CourseId };
                    predicate = new SearchFacilitySummaryPredicate(
                           pricemin, pricemax, playercount, facilitytags, ratetags, datemin, datemax, timemin, timemax,
                           holecount, take, skip, sortby, sortdirection, ratetype, options, fields, tradeonly,
                           null, null, false, ids);
                }

                // The force flag is passed through so a forced load can skip cached results.
                var result = await Api.GetOrFetchFacilitySummaryResults(predicate, force, 30);


                // result is null, FacilitySummaryResult Converter error. 
                // result.IsSuccess is false, server side error. 
                if (!result.Success)
                {
                    exceptionHandled = true;
                    // Network failures go to the connectivity handler; any other failure is
                    // reported with the HTTP status code.
                    if (result.Error is HttpRequestException)
                    {
                        viewManager.OnConnectivityError(result.Error);
                    }
                    else
                    {
                        viewManager.OnApiResultError(result.Error, result.StatusCode);
                    }
                    // Rethrown only to leave the try; exceptionHandled keeps the outer catch from
                    // reporting it a second time.
                    throw result.Error;
                }
                // Stored so the next IsTimeToRefresh check asks about this result set.
                CacheInfo = result.Result.CacheInfo;
                // Zero results are reported separately and nothing is passed to OnResultsLoaded.
                if (CacheInfo.ResultCount == 0)
                {
                    viewManager.OnNoResultsLoaded();
                }
                else
                {
                    var items = ConvertList(result.Result.Items);
                    if (showFeaturedCourse) {
                        // May insert a copy of a top-pick course at the front, which is why
                        // indexes are assigned only afterwards.
                        items = RearrangeFeaturedCourse(items);
                    }

                    // Numbers items by their final position, so a featured copy at the front gets
                    // index 0; these indexes are the keys for first-appearance tracking.
                    items = items?.Select((item, index) =>
                    {
                        item.Index = index;
                        return item;
                    })?.ToList();

                    // IsTimeToRefresh here is the parameter, the value read in LoadResults before
                    // this fetch, not the property.
                    OnResultsLoaded(items, IsTimeToRefresh);
                }
            }
            catch (Exception ex)
            {
                // Errors already reported by the location or API handlers are not reported again;
                // everything else goes to OnError.
                if (!exceptionHandled)
                {
                    viewManager.OnError(ex);
                }
            }

            // Runs after success and after any caught failure, so the busy state is always cleared
            // and the filter flag reset.
            filtersChanged = false;
            viewManager.IsBusy(false);
        }

        /// <summary>
        /// Raises the results loaded event.
        /// </summary>
        public virtual void OnResultsLoaded(List<ItemResult> items, bool IsTimeToRefresh = false)
        {
            // A new result list starts first-appearance tracking afresh, so every item counts as
            // unseen again.
            displayedItemKeys = new HashSet<int>();
            viewManager.OnResultsLoaded(items, IsTimeToRefresh);
        }

        /// <summary>
        /// Inserts the announcements.
        /// </summary>
        /// <returns>The announcements.</returns>
        /// <param name="items">Items.</param>
        protected virtual async Task<List<ItemResult>> InsertAnnouncements(List<ItemResult> items)
        {
            try
            {
                // Without an announcement provider the list comes back as passed.
                if (this.Announcements == null)
                {
                    return items;
                }
                var announcementConfig = await GetAnnouncementConfigAsync(this.Announcements);
                if (announcementConfig?.Announcements?.Count > 0)
                {
                    var announcements = announcementConfig.Announcements;
                    var repeat = announcementConfig.Repeat;

                    var newItemList = new List<ItemResult>();

                    // When the interval reaches the list length, the first announcement is
                    // appended to the end of the passed list itself rather than to a copy.
                    if (announcementConfig.Interval >= items.Count)
                    {
                        newItemList = items;
                        var ad = announcements.First();
                        newItemList.Add(new ItemAdsResult(ad.Id, ad.Url, ad.Click));
                    }

                    else
                    {
                        var intervalToUse = 0;
                        // A non-positive interval falls back to half the list: with 10 items, one
                        // announcement goes before item 5.
                        if (announcementConfig.Interval > 0 && announcementConfig.Interval < items.Count)
                        {
                            intervalToUse = announcementConfig.Interval;
                        }
                        else
                        {
                            intervalToUse = items.Count / 2;
                        }

                        var announcementCount = announcements.Count();
                        var a = 0;
                        for (var i = 0; i < items.Count; i++)
                        {
                            // An announcement goes before every item whose position is a nonzero
                            // multiple of the interval; with interval 3 and 8 items, before items
                            // 3 and 6.
                            var R = i % intervalToUse;
                            if (i != 0 && R == 0)
                            {
                                // Without Repeat, insertion stops once each announcement has been
                                // used once; with Repeat, the index wraps to the first
                                // announcement.
                                var repeatNot = !repeat && announcementCount == a;
                                if (!repeatNot)
                                {
                                    a = a == announcementCount ? 0 : a;
                                    var announcement = announcements[a++];
                                    newItemList.Add(new ItemAdsResult(announcement.Id, announcement.Url, announcement.Click));
                                }
                            }

                            newItemList.Add(items[i]);
                        }
                    }
                    items = newItemList;
                }
            }
            catch (Exception)
            {
            }
            // Any exception is swallowed and items is returned as it stood at that moment.
            return items;
        }

        /// <summary>
        /// Rearranges the featured course.
        /// </summary>
        /// <returns>The facility list.</returns>
        /// <param name="obj">Object.</param>
        public virtual List<ItemResult> RearrangeFeaturedCourse(List<ItemResult> results)
        {
            // Lists with fewer than two entries are returned unchanged.
            if (results?.Count > 1)
            {
                // The index counts only ItemSummaryResult entries, so it equals the list position
                // when every entry is one, as in ConvertList output.
                var featuredCandidates = results.OfType<ItemSummaryResult>()
                                                .Select((item, index) => (item, index))
                                                .Where(x => x.item != null && IsFeaturedQualifiedItem(x.item)).ToList();

                if (featuredCandidates.Any())
                {
                    var random = new Random();
                    // One qualifying course is chosen at random, so repeated loads can feature
                    // different courses.
                    var selected = featuredCandidates[random.Next(featuredCandidates.Count)];

                    // A copy is inserted rather than the original, so the featured row is a
                    // separate object with its own Index.
                    var newItem = CloneItemSummaryResult(selected.item);

                    results.Insert(0, newItem);

                    // Inserting at 0 shifts the original to index + 1; only an original found
                    // among the first four is removed, so a pick at 2 is moved to the top, while a
                    // pick at 5 appears twice.
                    if (selected.index < 4)
                    {
                        results.RemoveAt(selected.index + 1);
                    }
                }
            }
            return results;
        }

        /// <summary>
        /// Determines whether this instance is featured qualified item the specified itemSummary.
        /// </summary>
        /// <returns><c>true</c> if this instance is featured qualified item the specified itemSummary; otherwise, <c>false</c>.</returns>
        /// <param name="itemSummary">Item summary.</param>
        protected virtual bool IsFeaturedQualifiedItem(ItemSummaryResult itemSummary) {
            // Null items and items that are not top picks do not qualify.
            return itemSummary?.IsTopPick ?? false;
        }

        /// <summary>
        /// Clones the item summary result.
        /// </summary>
        /// <returns>The item summary result.</returns>
        /// <param name="item">Item.</param>
        protected virtual ItemSummaryResult CloneItemSummaryResult(ItemSummaryResult item) {
            // Index is not copied here; GetResultsAsync assigns indexes after rearranging.
            var newItem = new ItemSummaryResult(item.Id, item.Click)
            {
                IsFeatured = item.IsFeatured,
                IsTopPick = item.IsTopPick,
                IsHotDeal = item.IsHotDeal,
                IsSmartPlay = item.IsSmartPlay,
                HasPromotedCampaign = item.HasPromotedCampaign,
                IsPrivate = item.IsPrivate,
                CourseName = item.CourseName,
                Address = item.Address,
                ShortAddress = item.ShortAddress,
                PromoCount = item.PromoCount,
                DateRangeFormatted = item.DateRangeFormatted,
                PriceRangeFormatted = item.PriceRangeFormatted,
                Distance = item.Distance,
                AverageRatings = item.AverageRatings,
                ReviewCount = item.ReviewCount,
                ImagePath = item.ImagePath,
                Par = item.Par,
                Holes = item.Holes,
                Yardage = item.Yardage,
                Slope = item.Slope,
                Rating = item.Rating,
                Latitude = item.Latitude,
                Longitude = item.Longitude,
                CurrencyCode = item.CurrencyCode,
                CurrencySymbol = item.CurrencySymbol,
                MinPriceValue = item.MinPriceValue,
                MinPriceMainCurrencyValue = item.MinPriceMainCurrencyValue,
                MinPriceFractionalCurrencyValue = item.MinPriceFractionalCurrencyValue,
                IsSymbolOrientedToRight = item.IsSymbolOrientedToRight,
                BadgeImageUrl = item.BadgeImageUrl,
                OnErrorAction = item.OnErrorAction,
                OnTeetimeSelectedAction = item.OnTeetimeSelectedAction,
                IsBusyAction = item.IsBusyAction,
                ShowMultipleRateItemAction = item.ShowMultipleRateItemAction,
                Tags = item.Tags
            };
            // Set on display callback
            newItem.WillDisplayAction = OnItemAppearedOnScreen;
            // The copy reports appearances through this instance, the same as converted items.
            return newItem;
        }

        /// <summary>
        /// Loads the top announcement.
        /// </summary>
        public virtual void LoadTopAnnouncement() {

            // Runs on a background task without awaiting it; only a configuration with a top
            // announcement reaches the view manager.
            Task.Run(async () => {
                var announcementConfig = await GetAnnouncementConfigAsync(this.Announcements);
                // show the top announcement.
                var topAnnouncement = announcementConfig?.TopAnnouncement;
                if (topAnnouncement != null)
                {
                    // Taps on the top announcement go to OnTopAddClick rather than to the
                    // announcement's own click action.
                    var topView = new ItemAdsResult(topAnnouncement.Id, topAnnouncement.Url, this.OnTopAddClick);
                    viewManager.OnTopAnnouncementLoaded(topView);
                }
            });
        }

        /// <summary>
        /// Does nothing in this class; subclasses override it to handle top announcement taps.
        /// </summary>
        protected virtual void OnTopAddClick(ItemResult obj) {
        }

        /// <summary>
        /// Gets the announcement config async.
        /// </summary>
        /// <returns>The announcement config async.</returns>
        /// <param name="announcements">Announcements.</param>
        public static async Task<AnnouncementConfig> GetAnnouncementConfigAsync(IAnnouncementProvider announcements)
        {
            // Static, so callers pass the provider; the awaited configuration is returned as is.
            return await announcements.GetAnnouncementConfigAsync();
        }

        /// <summary>
        /// Gets the current location.
        /// </summary>
        /// <returns>The current location.</returns>
        protected virtual async Task<QueryResponse<UserCurrentLocation>> GetCurrentLocation()
        {
            // Its response is checked for null and success by GetResultsAsync.
            return await Geolocator.GetLocation();
        }

        /// <summary>
        /// Converts the list.
        /// </summary>
        /// <returns>The list.</returns>
        /// <param name="obj">Object.</param>
        protected virtual List<ItemResult> ConvertList(CyleRa.Mobile.Models.DataContracts.FacilitySummaryCollection obj)
        {
            // Entries that convert to null are dropped, and a null collection or item list yields
            // an empty list rather than null.
            var results = obj?.Items?.Select(x => ToItemResult(x, obj.Items.Count)).Where(x => x != null).ToList();
            return results ?? new List<ItemResult>();
        }

        /// <summary>
        /// Converts to item result.
        /// </summary>
        /// <returns>The item result.</returns>
        /// <param name="summaryItem">Summary item.</param>
        /// <param name="count">Count.</param>
        protected virtual ItemResult ToItemResult(CyleRa.Mobile.Models.DataContracts.FacilitySummaryListItem summaryItem, int count)
        {
            // Null entries return null, which ConvertList filters out.
            if (summaryItem == null) return null;

            var hotDeal = summaryItem.HasHotDeal;

            // Featured, top pick, private and smart play flags come from the facility tags; hot
            // deal comes from its own field.
            var flags = MapToFacilityFlagValues(summaryItem.FacilityTags);

            var featured = flags.Featured;
            var topPick = flags.TopPick;
            var Private = flags.Private;
            var smartPlay = flags.SmartPlay;

            var hasPromotedCampaign = false;
            var campaignCount = summaryItem.PromotedCampaigns?.Count;
            // A null campaign list counts as no promoted campaign, while PromoCount keeps the
            // null.
            hasPromotedCampaign = campaignCount != null && campaignCount > 0;

            var courseName = summaryItem.Name;
            // Times are formatted like 7:05AM; equal start and end times show a single time
            // instead of a range.
            var startTime = string.Format("{0:h:mmtt}", summaryItem.MinDate);
            var endTime = string.Format("{0:h:mmtt}", summaryItem.MaxDate);
            var dateRange = startTime + " - " + endTime;
            if (startTime == endTime)
            {
                dateRange = startTime;
            }

            var minPrice = new Money(summaryItem.MinPrice, summaryItem.CurrencyCode);
            var maxPrice = new Money(summaryItem.MaxPrice, summaryItem.CurrencyCode);

            var priceRange = minPrice.ToSuperscriptString() + " - " + maxPrice.ToSuperscriptString();
            // When both prices are equal, the range collapses to one superscript price.
            if (minPrice == maxPrice)
            {
                priceRange = $"{minPrice.ToSuperscriptString()}";
            }

            var distance = summaryItem.Distance;
            var averageRatings = summaryItem.AverageRating;
            var reviewCount = summaryItem.NumberOfReviews;

            var imagePath = summaryItem.FullSizeImagePath;

            // An empty second line gives "Line1, City, ...", while "Suite 4" gives "Line1 Suite 4,
            // City, ...".
            var line2 = string.IsNullOrWhiteSpace(summaryItem.Address?.Line2) ? ", " : " " + summaryItem.Address.Line2 + ",";
            var address = summaryItem.Address.Line1 + line2 + summaryItem.Address.City + ", " + summaryItem.Address.StateProvince + " " + summaryItem.Address.PostalCode + ", " + summaryItem.Address.Country;
            var shortAddress = summaryItem.Address.City + ", " + summaryItem.Address.StateProvinceCode + " " + summaryItem.Address.PostalCode;

            var courseStatistics = summaryItem.CourseStatistics?.Value;

            var badgeImageUrl = GetBadgeImageUrl(summaryItem);

            // Row taps go to the view manager's OnItemResultClick, and appearances come back to
            // OnItemAppearedOnScreen.
            return new ItemSummaryResult($"{summaryItem.ID}", viewManager.OnItemResultClick)
            {
                IsFeatured = featured,
                IsTopPick = topPick,
                IsPrivate = Private,
                IsSmartPlay = smartPlay,
                IsHotDeal = hotDeal,
                HasPromotedCampaign = hasPromotedCampaign,
                CourseName = courseName,
                Address = address,
                ShortAddress = shortAddress,
                PromoCount = campaignCount,
                DateRangeFormatted = dateRange,
                PriceRangeFormatted = priceRange,
                Distance = distance,
                AverageRatings = averageRatings,
                ReviewCount = reviewCount,
                ImagePath = imagePath,
                Par = courseStatistics?.Par,
                Holes = courseStatistics?.Holes,
                Yardage = courseStatistics?.Yardage,
                Slope = courseStatistics?.Slope,
                Rating = courseStatistics?.Rating,
                Latitude = summaryItem.Latitude,
                Longitude = summaryItem.Longitude,
                // Raw price info exposed
                CurrencyCode = minPrice.CurrencyCode,
                CurrencySymbol = minPrice.CurrencySymbol,
                MinPriceValue = minPrice.Value,
                MaxPriceValue = maxPrice.Value,
                MinPriceMainCurrencyValue = minPrice.GetMainCurrencyValue(),
                MinPriceFractionalCurrencyValue = (double)minPrice.GetFractionalCurrencyValue(),
                IsSymbolOrientedToRight = minPrice.IsSymbolOrientedToRight(),
                BadgeImageUrl = badgeImageUrl,
                Tags = summaryItem.FacilityTags ?? new List<CyleRa.Mobile.Models.DataContracts.FacilityTag>(),
                WillDisplayAction = OnItemAppearedOnScreen
            };
        }

        /// <summary>
        /// Handle item display on UI
        /// </summary>
        /// <param name="item">item displayed on screen.</param>
        /// <param name="fromMap">whether the item is displayed in map or not</param>
        public virtual void OnItemAppearedOnScreen(ItemResult item, bool fromMap)
        {
            // Null items are ignored and nothing is reported.
            if (item == null) return;

            // Switching between map and list, or having no set yet, restarts tracking: an item
            // seen in the list counts as first-time again when it shows on the map.
            if (previousReportingFromMap != fromMap || displayedItemKeys == null)
            {
                previousReportingFromMap = fromMap;
                displayedItemKeys = new HashSet<int>();
            }

            var itemIndex = item.Index;
            // Tracking uses the item's Index, so it is only meaningful after GetResultsAsync
            // numbers the list.
            var isFirstTime = !displayedItemKeys.Contains(itemIndex);
            if (isFirstTime)
            {
                displayedItemKeys.Add(itemIndex);
            }

            // Every appearance is forwarded, repeats included, with isFirstTime telling them
            // apart.
            OnItemAppearedOnScreen(item, itemIndex, isFirstTime, fromMap);
        }


        /// <summary>
        /// Ons the item appeared on screen.
        /// </summary>
        /// <param name="item">Item.</param>
        /// <param name="index">Index.</param>
        protected virtual void OnItemAppearedOnScreen(ItemResult item, int index, bool isFirstTime, bool fromMap)
        {
            // Nothing is reported when no general provider is registered.
            GeneralProvider?.OnTeetimeSummaryAppearedOnScreen(item, index, isFirstTime, fromMap);
        }

        /// <summary>
        /// Gets the badge image URL.
        /// </summary>
        /// <returns>The badge image URL.</returns>
        /// <param name="item">Item.</param>
        protected virtual string GetBadgeImageUrl(CyleRa.Mobile.Models.DataContracts.FacilitySummaryListItem item) => TeetimeBadgeUtil.GetBadgeImageUrl(item, Config);

        /// <summary>
        /// Reassigns the on click action.
        /// </summary>
        /// <param name="items">Items.</param>
        /// <param name="action">Action.</param>
        public static void ReassignOnClickAction(IList<ItemResult> items, Action<ItemResult> action)
        {
            // A null or empty list is left alone; otherwise every item's Click is replaced by the
            // given action.
            if (items?.Count > 0)
            {
                foreach (var item in items)
                {
                    item.Click = action;
                }
            }
        }

        #region IDisposable implementation

        /// <summary>
        /// Dispose the instance.
        /// </summary>
        public virtual void Dispose()
        {
            // Removes the handler added in the constructor; skipped when no filters provider is
            // registered.
            if (Filters != null)
            {
                Filters.FilterChanged -= OnFilterChanged;
            }
        }
        #endregion
    }
}
