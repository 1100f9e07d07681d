/*
 * Loads and pages the list of competitions near the device, and lets the user narrow it with
 * filter chips. Initialize must run first, because it builds the five filters that LoadAsync and
 * LoadMoreAsync look up by type, and it resets paging. LoadAsync gets the location and searches
 * within the chosen radius. When that finds nothing, it repeats the search with a radius of 0 and
 * uses that answer as suggestions. LoadMoreAsync requests the next page with the stored location
 * and current filters and passes it to the view separately. Each filter's set action restarts from
 * the first page through ReloadCompetitionsUsingFilters, and FilterUtil turns the sort choice into
 * a label and a search value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CyleRa.Compete.Base.ViewModels;
using CyleRa.Compete.Competitions.Util;
using CyleRa.Compete.Device.Data.Models;
using CyleRa.Compete.Device.Services.Interfaces;
using CyleRa.Compete.Services.Competitions.Interfaces;
using CyleRa.Compete.Services.Competitions.Models;
using CyleRa.Compete.Services.Competitions.Requests;
using CyleRa.Compete.Services.Competitions.Util;
using CyleRa.Compete.Services.GraphApi.Util;
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using Cylera.Mobile.Services.Authentication.Models;
using Cylera.Mobile.Services.AuthenticationService;

namespace CyleRa.Compete.Features.Competitions.ViewModels
{
    public class CompetitionSearchViewModel : BaseViewModel
    {
        protected ICompetitionSearchViewManager ViewManager { get; }

        protected ICompetitionLookupService LookupService;
        protected IAuthenticationService AuthenticationService;
        protected IDeviceLocationManager DeviceLocationManager;

        /// <summary>
        /// Fallback image for competitions whose course is missing or has no medium facility image.
        /// </summary>
        protected string DefaulCourseImage => CompetitionUtil.DefaulCourseImage;

        public List<BaseSearchFilterItem> Filters { get; set; }

        /// <summary>
        /// Fetched once on the first load and kept after that. The search requests themselves send
        /// a null username.
        /// </summary>
        private string username;
        /// <summary>
        /// Location from the latest LoadAsync. LoadMoreAsync reuses it without asking the device
        /// again, and it is null if no load has run.
        /// </summary>
        private LocationData location;

        /// <summary>
        /// These starting values are replaced by 0 and 10 in Initialize, and after each LoadAsync
        /// by the paging the service reports.
        /// </summary>
        private int page = 1;
        private int pageCount = 20;

        public CompetitionSearchViewModel(ICompetitionSearchViewManager viewManager,
                                            ICompetitionLookupService lookupService,
                                            IDeviceLocationManager deviceLocationManager,
                                            IAuthenticationService authenticationService
                                            ) : base(viewManager)
        {
            ViewManager = viewManager ?? throw new ArgumentNullException(nameof(viewManager));
            LookupService = lookupService ?? throw new ArgumentNullException(nameof(lookupService));
            DeviceLocationManager = deviceLocationManager ?? throw new ArgumentNullException(nameof(deviceLocationManager));
            AuthenticationService = authenticationService ?? throw new ArgumentNullException(nameof(authenticationService));
        }

        public void Initialize()
        {
            // The chips keep this order, but the loaders find each filter by type with First.
            // Every type must therefore be present, and only the first of each type is read.
            // Tapping a chip opens its bottom view, and applying it reloads.
            Filters = new List<BaseSearchFilterItem> { new SearchDistanceFilterItem
            {
                Distance = 50,
                FilterChipType = SearchFilterChipType.Distance,
                SelectFilterAction = SelectedFilter,
                SetFilterAction = ReloadCompetitionsUsingFilters
            }, new SearchSortFilterItem
            {
                FilterChipType = SearchFilterChipType.SortBy,
                SortingType = FilterSortingType.Distance,
                SelectFilterAction = SelectedFilter,
                SetFilterAction = ReloadCompetitionsUsingFilters
            }, new SearchPriceRangeFilterItem
            {
                FilterChipType = SearchFilterChipType.PriceRange,
                SelectFilterAction = SelectedFilter,
                SetFilterAction = ReloadCompetitionsUsingFilters
            }, new SearchDateRangeFilterItem
            {
                FilterChipType = SearchFilterChipType.DateRange,
                SelectFilterAction = SelectedFilter,
                SetFilterAction = ReloadCompetitionsUsingFilters
            }, new SearchRoundTypeFilterItem
            {
                FilterChipType = SearchFilterChipType.RoundType,
                SelectFilterAction = SelectedFilter,
                SetFilterAction = ReloadCompetitionsUsingFilters,
                RoundTypes = new List<RoundTypeFilter>
                {
                    new RoundTypeFilter
                    {
                        // The null search parameter means choosing Any Type sends no game format.
                        Title = "Any Type",
                        SearchParam = null
                    },
                    new RoundTypeFilter
                    {
                        Title = "Stroke",
                        SearchParam = GameFormat.StrokePlay
                    },
                    new RoundTypeFilter
                    {
                        Title = "Stableford",
                        SearchParam = GameFormat.ModifiedStableford
                    },
                }
            }};

            // Paging restarts at page 0 with 10 records per page. LoadMoreAsync increments the
            // page before each request.
            page = 0;
            pageCount = 10;
        }

        public void Load()
        {
            // Fire-and-forget: LoadAsync clears the busy state itself when it finishes.
            Task.Run(LoadAsync);
        }

        protected async Task LoadAsync()
        {
            try
            {
                // If the location request throws, the catch below shows the error and no list is
                // posted.
                location = await DeviceLocationManager.RequestLocation();

                if(username == null)
                {
                    UserProfile user = await AuthenticationService.GetUserProfileAsync();
                    username = user.Username;
                }

                // First throws if a filter type is missing or Filters is still null because
                // Initialize was not called. The catch below turns that into a displayed error.
                var distanceFilter = (SearchDistanceFilterItem)Filters.First(x => x is SearchDistanceFilterItem);
                var sortFilter = (SearchSortFilterItem)Filters.First(x => x is SearchSortFilterItem);
                var priceRangeFilter = (SearchPriceRangeFilterItem)Filters.First(x => x is SearchPriceRangeFilterItem);
                var dateRangeFilter = (SearchDateRangeFilterItem)Filters.First(x => x is SearchDateRangeFilterItem);
                var roundTypeFilter = (SearchRoundTypeFilterItem)Filters.First(x => x is SearchRoundTypeFilterItem);

                // A price From of 0 is stored as null by the filter and sent as 0. No round type
                // selected sends a null game format, as "Any Type" does.
                var result = await LookupService.SearchNearbyCompetitionsByStateAndCountry(new CompetitionsSearchByStateCountRequest
                {
                    Page = page,
                    RecordsPerPage = pageCount,
                    Location = location,
                    StartDate = DateTime.Now,
                    EndDate = dateRangeFilter.Until,
                    Radius = distanceFilter.Distance,
                    GameFormat = roundTypeFilter.RoundTypeFilterSelected?.SearchParam,
                    StrokesFrom = priceRangeFilter.From ?? 0,
                    StrokesTo = SearchPriceRangeFilterItem.Max,
                    OrderBy = sortFilter.SortingType.GetSortingTypeSearchValue(),
                    SortAscending = true,
                    Username = null
                });

                // Both are null when the service returns no result. In that case compCount is 0
                // and the fallback search runs.
                var competitionlist = result?.Data;
                var suggestedCompetition = result?.SuggestedData;

                var compCount = competitionlist?.Count ?? 0;

                // No Competitions found nearby
                var resultCompList = new List<BaseGeoSearchItem>();

                // When nothing is in range, a second request with Radius 0 runs. Its Data replaces
                // any SuggestedData from the first response, and a "No Results" header row goes
                // first.
                if (competitionlist == null || compCount == 0)
                {
                    result = await LookupService.SearchNearbyCompetitionsByStateAndCountry(new CompetitionsSearchByStateCountRequest
                    {
                        Page = page,
                        RecordsPerPage = pageCount,
                        Location = location,
                        StartDate = DateTime.Now,
                        EndDate = dateRangeFilter.Until,
                        Radius = 0,
                        GameFormat = roundTypeFilter.RoundTypeFilterSelected?.SearchParam,
                        StrokesFrom = priceRangeFilter.From ?? 0,
                        StrokesTo = SearchPriceRangeFilterItem.Max,
                        OrderBy = sortFilter.SortingType.GetSortingTypeSearchValue(),
                        SortAscending = true,
                        Username = null
                    });

                    suggestedCompetition = result?.Data;

                    resultCompList.Add(new GeoSearchEmptyItem
                    {
                        Title = "No Results For Your Search"
                    });
                }

                var showSuggestedCompetitions = false;
                // Suggestions replace the results when fewer than three were found but both counts
                // together reach three. Example: 1 result and 2 suggestions make 3, so only the 2
                // suggestions are listed. With 0 results and 2 suggestions the total is 2, so the
                // empty result list is built and the screen shows just the header row.
                if (compCount < 3 && suggestedCompetition != null && suggestedCompetition.Count > 0)
                {
                    // Only show it if we have at least 3 results
                    var totalCompetition = compCount + suggestedCompetition.Count;
                    showSuggestedCompetitions = (totalCompetition >= 3);
                }

                if (showSuggestedCompetitions)
                {
                    resultCompList.AddRange(BuildGeoSearchCompItem(suggestedCompetition));
                }
                else
                {

                    resultCompList.AddRange(BuildGeoSearchCompItem(competitionlist));
                }

                // Paging is copied from the last response, which after the fallback is the
                // radius-0 search. LoadMoreAsync continues from these values.
                page = result.Paging.Page;
                pageCount = result.Paging.RecordsPerPage;

                RunOnUiThread(() =>
               {
                   ViewManager.CompetitionsResponse(resultCompList);
               });
            }
            catch (Exception ex)
            {
                RunOnUiThread(() =>
                {
                    HandleError(ex);
                });
            }

            // Reached after success and after a handled error, so the busy state clears whenever a
            // load ends.
            IsBusy(false);

        }

        public void LoadMore() {
            // Runs in the background with the location from the last load and the filters as they
            // are now.
            Task.Run(LoadMoreAsync);
        }

        protected async Task LoadMoreAsync()
        {
            try
            {
                var distanceFilter = (SearchDistanceFilterItem)Filters.First(x => x is SearchDistanceFilterItem);
                var sortFilter = (SearchSortFilterItem)Filters.First(x => x is SearchSortFilterItem);
                var priceRangeFilter = (SearchPriceRangeFilterItem)Filters.First(x => x is SearchPriceRangeFilterItem);
                var dateRangeFilter = (SearchDateRangeFilterItem)Filters.First(x => x is SearchDateRangeFilterItem);
                var roundTypeFilter = (SearchRoundTypeFilterItem)Filters.First(x => x is SearchRoundTypeFilterItem);

                // The page counter is incremented before the request is sent. A failed or empty
                // page still moves it on, so the next LoadMore asks for the page after that.
                var result = await LookupService.SearchNearbyCompetitionsByStateAndCountry(new CompetitionsSearchByStateCountRequest
                {
                    Page = ++page,
                    RecordsPerPage = pageCount,
                    Location = location,
                    StartDate = DateTime.Now,
                    EndDate = dateRangeFilter.Until,
                    Radius = distanceFilter.Distance,
                    GameFormat = roundTypeFilter.RoundTypeFilterSelected?.SearchParam,
                    StrokesFrom = priceRangeFilter.From ?? 0,
                    StrokesTo = SearchPriceRangeFilterItem.Max,
                    OrderBy = sortFilter.SortingType.GetSortingTypeSearchValue(),
                    SortAscending = true,
                    Username = null
                });

                var competitionlist = result?.Data;

                // if we have not more to request
                if(competitionlist.Count == 0)
                {
                    // An empty page only stops the busy indicator. Nothing is sent to the list,
                    // which stays as it is.
                    RunOnUiThread(() =>
                    {
                        ViewManager.IsBusy(false);
                    });

                    return;
                }

                var resultCompList = new List<BaseGeoSearchItem>();
                resultCompList.AddRange(BuildGeoSearchCompItem(competitionlist));

                RunOnUiThread(() =>
                {
                    ViewManager.LoadMoreCompetitionResponse(resultCompList);
                });
            }
            catch (Exception ex)
            {
                RunOnUiThread(() =>
                {
                    HandleError(ex);
                });
            }
        }

        /// <summary>
        /// Maps each competition to a display row. Any exception during mapping leaves the result
        /// empty, such as a null list, a competition that is not a
        /// CompetitionBase&lt;CustomerProfileMicroSummary&gt;, or a null Division. ToList assigns
        /// only when every entry succeeds, so the whole batch is dropped, not just the bad entry.
        /// </summary>
        protected virtual List<BaseGeoSearchItem> BuildGeoSearchCompItem(List<CompetitionMetadata> competitionDetails)
        {
            List<BaseGeoSearchItem> result = new List<BaseGeoSearchItem>();

            try
            {
                result = competitionDetails.Select(x => (BaseGeoSearchItem)new GeoSearchCompItem
                {
                    // A missing course or image falls back to the default image. The start date
                    // shows an abbreviated weekday, a two-digit day and an abbreviated month. An
                    // entry fee of 0 or less reads "Free Entry".
                    CompetitionImageUrl = x.GolfCourse?.GolfFacilityImageMedium ?? DefaulCourseImage,
                    CompetitionName = ((CompetitionBase<CustomerProfileMicroSummary>)x.Competition).Title,
                    CourseName = x.GolfCourse?.CourseName,
                    Address = x.GolfCourse?.GetFormattedAddress(),
                    StartDate = string.Format("{0:ddd, dd MMM}", x.Competition.GetStartTime()),
                    EntryFee = x.Division.EntryFee > 0 ? "$" + StripTrailing00(x.Division.EntryFee) : "Free Entry",
                    SelectCompetitionAction = () => ShowCompetitionDetailAction(((CompetitionBase<CustomerProfileMicroSummary>)x.Competition).CompetitionId)
                }).ToList();
            }
            catch
            {

            }

            return result;
        }

        /// <summary>
        /// Example: 25.00 formats as "25.00", ends in 00 and becomes "25", while 12.50 stays
        /// "12.50". "F" uses the current culture's default decimal digits, and the int cast is
        /// reached only when those digits are zeros, so 12.004 gives "12".
        /// </summary>
        internal static string StripTrailing00(decimal entryFee)
        {
            var entryFeeDisplay = entryFee.ToString("F");
            if (entryFeeDisplay.Substring(entryFeeDisplay.Length - 2, 2).Equals("00"))
            {
                entryFeeDisplay = ((int)entryFee).ToString();
            }

            return entryFeeDisplay;
        }

        /// <summary>
        /// Receives the chip the user tapped and opens its bottom view for editing.
        /// </summary>
        protected virtual void SelectedFilter(BaseSearchFilterItem filter)
        {
            RunOnUiThread(() => ViewManager.ShowFilterBottomView(filter));
        }

        protected virtual void ReloadCompetitionsUsingFilters()
        {
            // The busy state is set here because LoadAsync only clears it at the end.
            RunOnUiThread(() => ViewManager.IsBusy(true));

            // The changed filters start again from the first page, as Initialize sets it.
            page = 0;
            Task.Run(LoadAsync);
        }

        protected virtual void ShowCompetitionDetailAction(long competitionId)
        {
            RunOnUiThread(() => ViewManager.ShowCompetitionDetail(competitionId));
        }
    }
    public static class FilterUtil
    {
        /// <summary>
        /// Display label for a sort chip. A value outside the four handled cases gives an empty
        /// string.
        /// </summary>
        public static string GetSortingTypeValue(this FilterSortingType sorting)
        {
            string result = string.Empty;

            switch (sorting)
            {
                case FilterSortingType.Distance:
                    result = "Distance";
                    break;
                case FilterSortingType.Price:
                    result = "Price";
                    break;
                case FilterSortingType.Alpha:
                    result = "A-Z";
                    break;
                case FilterSortingType.Soonest:
                    result = "Soonest";
                    break;
            }

            return result;
        }

        /// <summary>
        /// Field name sent as OrderBy in every search request. A value outside the four handled
        /// cases gives null.
        /// </summary>
        public static string GetSortingTypeSearchValue(this FilterSortingType sorting)
        {
            string result = null;

            switch (sorting)
            {
                case FilterSortingType.Distance:
                    result ="distance";
                    break;
                case FilterSortingType.Price:
                    result = "entryFee";
                    break;
                case FilterSortingType.Alpha:
                    result = "Title";
                    break;
                case FilterSortingType.Soonest:
                    result = "StartTime";
                    break;
            }

            return result;
        }

        /// <summary>
        /// The cast truncates toward zero, so 49.9 gives "49 mi".
        /// </summary>
        public static string GetRadiusDistanceValue(double distance)
        {
            return $"{(int)distance} mi";
        }
    }
    /// <summary>
    /// Shared shape of every filter chip. SelectFilterAction receives the chip itself when it is
    /// tapped, and SetFilterAction is the hook that reloads the list from page 0 in this view
    /// model.
    /// </summary>
    public class BaseSearchFilterItem
    {
        public SearchFilterChipType FilterChipType { get; set; }

        public Action<BaseSearchFilterItem> SelectFilterAction { get; set; }

        public Action SetFilterAction { get; set; }
    }

    public class SearchDistanceFilterItem : BaseSearchFilterItem
    {
        /// <summary>
        /// Sent as the request's Radius in LoadAsync and LoadMoreAsync. Initialize starts it at 50.
        /// </summary>
        public int Distance { get; set; }
    }

    public class SearchSortFilterItem : BaseSearchFilterItem
    {
        public FilterSortingType SortingType { get; set; }
    }

    /// <summary>
    /// A bound set to its extreme is stored as null, and ToString reads a null bound as an open end
    /// of the price range.
    /// </summary>
    public class SearchPriceRangeFilterItem : BaseSearchFilterItem
    {
        private int? from;
        private int? until;

        public const int Max = 100;
        public const int Min = 0;

        public int? From {
            get
            {
                return from;
            }
            set
            {
                // Setting From to Min stores null, so the getter returns null and never 0.
                if (value == Min)
                {
                    from = null;
                }
                else
                {
                    from = value;
                }
            }
        }

        public int? Until
        {
            get
            {
                return until;
            }
            set
            {
                // Setting Until to Max stores null, while Until set to 0 is kept as 0 and shows as
                // "$0". The search requests do not read Until; they always send Max as StrokesTo.
                if (value == Max)
                {
                    until = null;
                }
                else
                {
                    until = value;
                }
            }
        }

        /// <summary>
        /// Examples: neither bound gives "ANY PRICE"; From null with Until 0 gives "$0"; From 20
        /// with Until 20 gives "$20"; From null with Until 40 gives "$0 - $40"; From 20 with Until
        /// null gives "$20 - $100+"; From 20 with Until 40 gives "$20 - $40". The equality case
        /// needs both bounds set, because a null int? never equals a number.
        /// </summary>
        public override string ToString()
        {
            if (From == null && Until == null)
            {
                return "ANY PRICE";
            }
            else if (From == null && Until == 0)
            {
                return "$0";
            }
            else if (From == Until)
            {
                return $"${From}";
            }
            else if (From == null && Until != null)
            {
                return $"$0 - ${Until}";
            }
            else if (From != null && Until == null)
            {
                return $"${From} - ${Max}+";
            }
            else
            {
                return $"${From} - ${Until}";
            }
        }
    }
}
