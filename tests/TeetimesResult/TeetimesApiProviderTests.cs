using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Cylera.Mobile.TeetimesResult.Models.FacilitySummaryResult;
using Cylera.Mobile.TeetimesResult.TeetimesApiProvider.Refit;
using CyleRa.Mobile.Models.DataContracts;
using Refit;
using Xunit;

namespace Tests.TeetimesResult
{
    public class TeetimesApiProviderTests
    {
        private static SearchFacilitySummaryPredicate Search(string holes) =>
            new SearchFacilitySummaryPredicate(null, null, null, null, null, "2030-05-01T00:00", "2030-05-01T23:59", null, null, holes,
                "800", "0", "Facilities.Name", "Asc", null, ExpandRequest.Parse("RatingSummary"), null, null, null, null, false, new List<int> { 42, 43 });

        private static TeetimesApiProvider Provider(ApiHandler api) => new TeetimesApiProvider(
            RestService.For<ICyleRaTeetimeApiRefit>(new HttpClient(api) { BaseAddress = new Uri("http://localhost") }, new RefitSettings(new NewtonsoftJsonContentSerializer())),
            new TestChannel(), new TeeTimesResultCacheProvider());

        [Fact]
        public async Task SameSearchIsAnsweredFromTheCacheUntilFiltersChange()
        {
            var api = new ApiHandler(new Dictionary<string, string> { ["/rest/channel/5/facility-summaries"] = @"{""Items"":[{""ID"":42},{""ID"":43}]}" });
            var provider = Provider(api);

            var first = await provider.GetOrFetchFacilitySummaryResults(Search("9"));
            var again = await provider.GetOrFetchFacilitySummaryResults(Search("9"));

            Assert.Equal(2, first.Result.CacheInfo.ResultCount);
            Assert.Single(api.Requests);
            Assert.Contains("ids=42%2C43", api.Requests[0].Query);
            Assert.False(provider.IsTimeToRefresh(again.Result.CacheInfo.Id));

            var other = await provider.GetOrFetchFacilitySummaryResults(Search("18"));
            Assert.Equal(2, api.Requests.Count);
            Assert.True(provider.IsTimeToRefresh(first.Result.CacheInfo.Id));
            Assert.False(provider.IsTimeToRefresh(other.Result.CacheInfo.Id));
        }

        [Fact]
        public async Task ApiErrorKeepsItsStatus()
        {
            var result = await Provider(new ApiHandler(new Dictionary<string, string>())).GetOrFetchFacilitySummaryResults(Search("9"));

            Assert.False(result.Success);
            Assert.Equal(HttpStatusCode.NotFound, result.StatusCode);
        }
    }
}
