using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Cylera.Mobile.TeetimesResult.Models;
using Cylera.Mobile.TeetimesResult.TeetimesApiProvider.Refit;
using Cylera.Mobile.TeetimesResult.ViewModels.Utils;
using CyleRa.Mobile.Models.Enumerations;
using Refit;
using Xunit;

namespace Tests.TeetimesResult
{
    public class FacilityTeeTimesTests
    {
        private const string TeeTimesJson = @"{""TeeTimes"":[
            {""FacilityID"":42,""Time"":""2030-05-01T07:30:00"",""HasMoreRates"":true,""EligiblePromotedCampaigns"":[3],
             ""DisplayRate"":{""TeeTimeRateID"":1,""RateName"":""Walking"",""PlayerRule"":15,""HoleCount"":18,""Transportation"":""Cart"",""SinglePlayerPrice"":{""GreensFees"":{""Value"":40.0,""CurrencyCode"":""USD""}}},
             ""Rates"":[{""TeeTimeRateID"":1,""RateName"":""Walking"",""PlayerRule"":15,""HoleCount"":18,""SinglePlayerPrice"":{""GreensFees"":{""Value"":40.0,""CurrencyCode"":""USD""}}},
                        {""TeeTimeRateID"":2,""RateName"":""Hot deal"",""PlayerRule"":3,""HoleCount"":9,""IsHotDeal"":true,""SinglePlayerPrice"":{""GreensFees"":{""Value"":25.5,""CurrencyCode"":""USD""}}}]},
            {""FacilityID"":42,""Time"":""2030-05-01T08:10:00"",
             ""DisplayRate"":{""TeeTimeRateID"":3,""RateName"":""Twilight"",""PlayerRule"":1,""HoleCount"":9,""SinglePlayerPrice"":{""GreensFees"":{""Value"":30.0,""CurrencyCode"":""USD""}}}}],
            ""PromotedCampaigns"":[{""CampaignId"":3,""MarketingLabel"":""Save 10%"",""Restrictions"":{""LanreDorOnly"":false}},{""CampaignId"":4,""Restrictions"":{}}]}";

        [Fact]
        public async Task FacilityTeeTimesListRatesHotDealsAndCampaigns()
        {
            var api = new ApiHandler(new Dictionary<string, string> { ["/rest/channel/5/facilities/42/tee-times"] = TeeTimesJson });
            var provider = new TeetimesApiProvider(
                RestService.For<ICyleRaTeetimeApiRefit>(new HttpClient(api) { BaseAddress = new Uri("http://localhost") }, new RefitSettings(new NewtonsoftJsonContentSerializer())),
                new TestChannel(), new TeeTimesResultCacheProvider());
            var filters = new ResultsViewModelTests.TestFilters { ActiveSearchDate = DateTime.Now.AddDays(3), NumberOfHoles = Holes.Eighteen, Players = 2 };

            var result = await TeetimesQueryUtil.LoadTeetimesAvailableAsync(42, filters, provider, new ResultsViewModelTests.TestConfig(), null);

            Assert.True(result.Success, result.Error?.ToString());
            var query = Assert.Single(api.Requests).Query;
            Assert.Contains("holes=18", query);
            Assert.Contains("players=2", query);
            Assert.Contains($"date-min={filters.ActiveSearchDate:yyyy-MM-dd}T00%3A00", query);

            Assert.Equal(2, result.Results.Count);
            var first = result.Results[0];
            Assert.Equal("Walking", first.RateName);
            Assert.Equal("Save 10%", first.MarketingLabel);
            Assert.Equal(PlayerRule.SuitsOneTwoOrThree | PlayerRule.SuitsFour, first.PlayerRule);
            Assert.Equal(2, first.Rates.Count);
            Assert.Equal("Hot deal", Assert.Single(result.Hotdeals).RateName);
            Assert.Equal(3, Assert.Single(result.PromotedCampaigns).CampaignId);
        }
    }
}
