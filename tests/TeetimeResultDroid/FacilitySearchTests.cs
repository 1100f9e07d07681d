using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Cylera.Mobile.TeetimesResult.Geolocation;
using Cylera.Mobile.TeetimesResult.Models;
using Cylera.Mobile.TeetimesResult.Providers;
using Cylera.Mobile.TeetimesResult.TeetimesApiProvider.Refit;
using Cylera.Mobile.TeetimesResult.ViewModels.ViewModels.FacilitySearch;
using Plugin.Geolocator;
using Plugin.Geolocator.Abstractions;
using Refit;
using Tests.TeetimesResult;
using Xunit;

namespace Tests.TeetimeResultDroid
{
    [Collection("CompeteLocator")]
    public class FacilitySearchTests
    {
        [Fact]
        public async Task FacilitySearchLinkListsTaggedFacilitiesNearTheUser()
        {
            CrossGeolocator.SetPosition(new Position(40.7, -74.0));
            var api = new ApiHandler(new Dictionary<string, string>
            {
                ["/rest/channel/5/facilities"] = @"[{""ID"":7,""Name"":""Bay Links"",""Distance"":3.2,""Latitude"":40.71,""Longitude"":-74.01,
                    ""FacilityAddress"":{""Line1"":""1 Shore Rd"",""City"":""Jersey City"",""StateProvince"":""New Jersey"",""StateProvinceCode"":""NJ"",""PostalCode"":""07302""},
                    ""RatingSummary"":{""Value"":{""AverageRating"":4.5,""TotalReviewCount"":12}}}]"
            });
            var view = new TestView();
            var viewModel = new TestSearch(view, new FacilitySearchDeepLinkQueryInfo { FacilityTag = "pmp-t1", PageTitle = "Partner courses" })
            {
                ApiProvider = new TeetimesApiProvider(
                    RestService.For<ICyleRaTeetimeApiRefit>(new HttpClient(api) { BaseAddress = new Uri("http://localhost") }, new RefitSettings(new NewtonsoftJsonContentSerializer())),
                    new TestChannel(), new TeeTimesResultCacheProvider()),
                FiltersProvider = new ResultsViewModelTests.TestFilters { DistanceInMiles = 24.5 }
            };

            viewModel.Initialize();
            var results = await view.Loaded.Task.WaitAsync(TimeSpan.FromSeconds(10));

            Assert.Equal("Partner courses", view.Title);
            var query = Assert.Single(api.Requests).Query;
            Assert.Contains("facilitytags=pmp-t1", query);
            Assert.Contains("proximity=25", query);
            Assert.Contains("latitude=40.7", query);
            var item = Assert.Single(results);
            Assert.Equal("7", item.Id);
            Assert.Equal("Bay Links", item.CourseName);
            Assert.Equal("Jersey City, NJ 07302", item.ShortAddress);
            Assert.Equal(12, item.ReviewCount);
        }

        sealed class TestSearch : FacilitySearchResultsViewModel
        {
            public TestSearch(IFacilitySearchResultsViewManager viewManager, FacilitySearchDeepLinkQueryInfo info) : base(viewManager, info)
            {
            }

            public ITeetimesApiProvider ApiProvider { get; set; }
            public ITeetimesFiltersProvider FiltersProvider { get; set; }

            protected override ITeetimesApiProvider Api => ApiProvider;
            protected override IGeolocatorProvider Geolocator => new GeolocatorProvider();
            protected override ITeetimesFiltersProvider Filters => FiltersProvider;
        }

        sealed class TestView : IFacilitySearchResultsViewManager
        {
            public TaskCompletionSource<IList<ItemSummaryResult>> Loaded { get; } = new TaskCompletionSource<IList<ItemSummaryResult>>();
            public string Title { get; private set; }

            public void InvokeActionOnUiThread(Action action) => action();
            public void OnError(Exception ex) => Loaded.TrySetException(ex);
            public void OnFacilitySearchResultsLoaded(IList<ItemSummaryResult> results) => Loaded.TrySetResult(results);
            public void OnItemResultClick(ItemResult obj) { }
            public void IsBusy(bool isBusy) { }
            public void SetUi(string pageTitle, List<FilterTypes> filterBarItems) => Title = pageTitle;
            public void NoFacilityResultsFound() => Loaded.TrySetResult(new List<ItemSummaryResult>());
            public void CurrentLocationError(Exception ex) => Loaded.TrySetException(ex);
        }
    }
}
