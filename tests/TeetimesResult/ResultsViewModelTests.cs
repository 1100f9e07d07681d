using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Cylera.Mobile.Services.Common.Models;
using Cylera.Mobile.Services.IoC;
using Cylera.Mobile.TeetimesResult.Exceptions;
using Cylera.Mobile.TeetimesResult.Models;
using Cylera.Mobile.TeetimesResult.Models.Api;
using Cylera.Mobile.TeetimesResult.Models.FacilitySummaryResult;
using Cylera.Mobile.TeetimesResult.Providers;
using Cylera.Mobile.TeetimesResult.ViewModels;
using Cylera.Mobile.TeetimesResult.ViewModels.Utils;
using CyleRa.Mobile.Models.DataContracts;
using Newtonsoft.Json;
using Xunit;

namespace Tests.TeetimesResult
{
    [Collection("CompeteLocator")]
    public class ResultsViewModelTests
    {
        // One facility-summary page as the API sends it.
        private const string SummaryJson = @"{""Items"":[{""ID"":42,""Name"":""Pine Hills"",""Latitude"":28.5,""Longitude"":-81.4,""Distance"":3.5,
            ""MinDate"":""2030-05-01T07:30:00"",""MaxDate"":""2030-05-01T15:10:00"",""MinPrice"":25.5,""MaxPrice"":60,""CurrencyCode"":""USD"",
            ""HasHotDeal"":true,""AverageRating"":4.5,""NumberOfReviews"":12,
            ""Address"":{""Line1"":""1 Fairway"",""City"":""Orlando"",""StateProvince"":""Florida"",""StateProvinceCode"":""FL"",""PostalCode"":""32801"",""Country"":""US""},
            ""FacilityTags"":[{""FacilityTagCode"":""PRIVATE""},{""FacilityTagCode"":""SP""}],
            ""CourseStatistics"":{""Value"":{""Par"":72,""Holes"":18}}}]}";

        [Fact]
        public async Task SearchNearbyWithFiltersAndSortLoadsSummaries()
        {
            var api = new TestTeetimesApi { Page = JsonConvert.DeserializeObject<FacilitySummaryCollection>(SummaryJson) };
            var filters = new TestFilters
            {
                Location = new UserPreferedLocation { Lat = 28.5, Lon = -81.4 },
                ActiveSearchDate = DateTime.Now.AddDays(2),
                DistanceInMiles = 25.9,
                Sorting = TeetimeSortingType.Rating,
                NumberOfHoles = Holes.Nine,
                PrivateCoursesOnly = true,
                HotDealsOnly = true,
                Players = 2
            };
            TestServices.Register<ITeetimesApiProvider>(api);
            TestServices.Register<ITeetimesFiltersProvider>(filters);
            TestServices.Register<IConfigurationProvider>(new TestConfig());
            var view = new TestView();

            new SearchResultViewModel(view).LoadResults(false);
            var items = await view.Loaded.Task.WaitAsync(TimeSpan.FromSeconds(10));

            var predicate = Assert.IsType<SearchFacilitySummaryByGeoPredicate>(api.Predicate);
            Assert.Equal(25, predicate.Proximity);
            Assert.Equal("Facilities.Rating", predicate.SortBy);
            Assert.Equal("Desc", predicate.SortDirection);
            Assert.Equal("9", predicate.HoleCount);
            Assert.Equal("PRIVATE", predicate.FacilityTags);
            Assert.Equal("PPO", predicate.RateTags);
            Assert.Equal("2", predicate.PlayerCount);
            Assert.Equal("RatingSummary|CourseStatistics", predicate.Options.ToString());

            var item = Assert.IsType<ItemSummaryResult>(Assert.Single(items));
            Assert.Equal("Pine Hills", item.CourseName);
            Assert.Equal("7:30AM - 3:10PM", item.DateRangeFormatted);
            Assert.True(item.IsPrivate);
            Assert.True(item.IsSmartPlay);
            Assert.True(item.IsHotDeal);
            Assert.Equal((byte?)72, item.Par);
            Assert.Equal("Orlando, FL 32801", item.ShortAddress);
        }

        [Fact]
        public void SameDayOfAnotherYearIsNotToday()
        {
            Assert.Equal("TODAY", DateUtils.FormatSearchActiveDate(DateTime.Now, ignoreTodayTomorrow: true));
            Assert.Equal("TOMORROW", DateUtils.FormatSearchActiveDate(DateTime.Now.AddDays(1), ignoreTodayTomorrow: true));
            Assert.NotEqual("TODAY", DateUtils.FormatSearchActiveDate(DateTime.Now.AddYears(1), ignoreTodayTomorrow: true));
        }

        [Fact]
        public void CultureMapsToItsOwnRegion()
        {
            Assert.Equal("MG", new Cylera.Mobile.TeetimesResult.ViewModels.Money().GetTwoLetterISORegionNameByCultureInfoName("mg-MG"));
        }

        private sealed class TestTeetimesApi : ITeetimesApiProvider
        {
            public FacilitySummaryCollection Page { get; set; }
            public BaseSearchFacilitySummaryPredicate Predicate { get; private set; }

            public Task<HttpQueryResponse<FacilitySummaryCachedResult>> GetOrFetchFacilitySummaryResults(BaseSearchFacilitySummaryPredicate predicate, bool force = false, int expirationTimeSec = 30)
            {
                Predicate = predicate;
                var result = new FacilitySummaryCachedResult { CacheInfo = new ResultCacheInfo { Id = "page", ResultCount = Page.Items.Count }, Items = Page };
                return Task.FromResult(new HttpQueryResponse<FacilitySummaryCachedResult>(result));
            }

            public bool IsTimeToRefresh(string idCacheInfo) => idCacheInfo == null;
            public Task<HttpQueryResponse<List<TeetimeSold>>> GetSoldTeeTimesByFacility(TeetimeSoldPredicate predicate) => throw new NotSupportedException();
            public Task<HttpQueryResponse<FacilitySummaryCollection>> GetFacilitySummariesByFacilities(SearchFacilitySummaryPredicate predicate) => throw new NotSupportedException();
            public Task<HttpQueryResponse<FacilitySummaryCollection>> GetFacilitySummariesByGeolocation(SearchFacilitySummaryByGeoPredicate predicate) => throw new NotSupportedException();
            public Task<HttpQueryResponse<TeeTimeCollection>> GetTeeTimesByFacility(TeeTimesPredicate predicate) => throw new NotSupportedException();
            public Task<HttpQueryResponse<IEnumerable<TradeTimeOffer>>> GetTradeTimeOffersByFacilityAsync(TradeTimeOfferPredicate predicate) => throw new NotSupportedException();
            public Task<HttpQueryResponse<RollTeeTime>> CreateAlternateTeetimeAsync(AlternateTeetimePredicate predicate) => throw new NotSupportedException();
            public Task<IList<FacilitySearch>> GetFacilitySearchResults(FacilitySearchPredicate predicate) => throw new NotSupportedException();
        }

        internal sealed class TestFilters : ITeetimesFiltersProvider
        {
            public event EventHandler<FilterChangedEventArgs> FilterChanged;
            public void ResetAll() { }
            public void ResetFilters() { }
            public void ResetLocation() { }
            public void ResetActiveSearch() { }
            public void Reset(SettingsFilterType type) { }
            public void SetActiveSearch(DateTime date, bool propagateEvent = false) => ActiveSearchDate = date;
            public DateTime ActiveSearchDate { get; set; }
            public UserPreferedLocation Location { get; set; }
            public int Players { get; set; }
            public bool CartIncluded { get; set; }
            public bool HotDealsOnly { get; set; }
            public bool PrivateCoursesOnly { get; set; }
            public int MinPrice { get; set; }
            public int MaxPrice { get; set; }
            public int MinHour { get; set; }
            public int MaxHour { get; set; }
            public bool HidePrivateCourseFilter { get; set; }
            public double DistanceInMiles { get; set; }
            public bool MediaOn { get; set; }
            public TeetimeSortingType Sorting { get; set; }
            public Holes NumberOfHoles { get; set; }
            public bool PromotedCampaignsOnly { get; set; }
        }

        internal sealed class TestConfig : IConfigurationProvider
        {
            public int EndOffNightHour => 20;
            public bool CourseDetailsAdsEnabled => false;
            public Task<bool> GPDealEligible() => Task.FromResult(false);
            public string CurrencySymbol => "$";
            public string SaveExtraDefaultText => null;
            public string GPDealText => null;
            public string GPSavingsText => null;
            public List<int> HidePrivateBadgeFromChannelIdsList => null;
            public IAlternateTeeTimeConfiguration AlternateTeeTimeWorkflow => null;
            public IFilterSponsorConfiguration FilterSponsor => null;
            public IHotDealSponsorConfiguration HotDealSponsor => null;
            public ITeetimeSummaryConfiguration TeetimeSummary => null;
            public IPrivateCourseConfiguration PrivateCourse => null;
        }

        private sealed class TestView : IResultViewManager
        {
            public TaskCompletionSource<List<ItemResult>> Loaded { get; } = new TaskCompletionSource<List<ItemResult>>();
            public void OnResultsLoaded(List<ItemResult> items, bool IsTimeToRefresh = false) => Loaded.TrySetResult(items);
            public void OnError(Exception ex) => Loaded.TrySetException(ex);
            public void OnApiResultError(Exception ex, HttpStatusCode statusCode) => Loaded.TrySetException(ex);
            public void OnConnectivityError(Exception ex) => Loaded.TrySetException(ex);
            public void OnCurrentLocationError(Exception ex) => Loaded.TrySetException(ex);
            public void OnNoResultsLoaded() => Loaded.TrySetResult(new List<ItemResult>());
            public void OnInitializationError(ModuleDependencyException ex) { }
            public void OnItemResultClick(ItemResult item) { }
            public void ActiveSearchDateCorrected(DateTime datetime) { }
            public void UserPreferedLocationCorrected(UserPreferedLocation location) { }
            public void OnTopAnnouncementLoaded(ItemAdsResult topAnnouncement) { }
            public void IsBusy(bool busy) { }
        }
    }
}
