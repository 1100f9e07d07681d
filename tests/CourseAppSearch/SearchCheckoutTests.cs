using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using CyleRa.Business;
using CyleRa.Business.Services.CyleRaApi;
using CyleRa.Droid;
using Host;
using Xunit;

namespace Tests.CourseAppSearch
{
    /// <summary>
    /// The Tee Times tab as the app starts it: its search over the app's own API clients, answered
    /// by this handler, and a course found opening its tee times.
    /// </summary>
    [Collection("CompeteLocator")]
    public class SearchCheckoutTests
    {
        sealed class Backend : HttpMessageHandler
        {
            public readonly Dictionary<string, string> Answers = new Dictionary<string, string>();
            public readonly List<string> Asked = new List<string>();

            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                var key = request.Method + " " + request.RequestUri.AbsolutePath;
                lock (Asked) Asked.Add(key + request.RequestUri.Query);
                var found = Answers.TryGetValue(key, out var json);
                return Task.FromResult(new HttpResponseMessage(found ? HttpStatusCode.OK : HttpStatusCode.NotFound)
                {
                    Content = new StringContent(found ? json : "{}", Encoding.UTF8, "application/json"),
                    RequestMessage = request
                });
            }
        }

        /// <summary>The app's builder of API clients, sending through the test's handler.</summary>
        sealed class TestApiBuilder : CyleRaApiBuilder
        {
            // The base constructor asks for the handler before this class's fields are set.
            static HttpMessageHandler next;
            public static TestApiBuilder For(HttpMessageHandler handler) { next = handler; return new TestApiBuilder(); }
            public override HttpMessageHandler GetMessageHandler() => next;
        }

        [Fact]
        public void TheTeeTimesTabSearchesNearTheGolferOnThePickedDayShowsTheMapAndACourseFoundOpensItsTeeTimes()
        {
            var data = Path.Combine(Path.GetTempPath(), "cylera-host-tests", Guid.NewGuid().ToString("N"));
            try
            {
                var backend = new Backend();
                Plugin.Geolocator.CrossGeolocator.SetPosition(new Plugin.Geolocator.Abstractions.Position(33.75, -84.39));
                var app = AppHost.CreateApplication("course", AppHost.FindRoot(), data);
                // The channel, read once per process from the settings of its first start.
                var channel = CyleRa.Model.AppEnvironment.ChannelId;
                backend.Answers[$"GET /rest/channel/{channel}/facility-summaries"] = @"{""Items"":[{""ID"":1001,""Name"":""Pine Hills"",
                    ""Address"":{""Line1"":""1 Fairway Dr"",""City"":""Atlanta"",""StateProvinceCode"":""GA"",""PostalCode"":""30301""},
                    ""Distance"":3.5,""MinPrice"":40.0,""MaxPrice"":60.0,""CurrencyCode"":""USD"",""AvailableTeeTimes"":2,
                    ""MinDate"":""2030-05-01T07:30:00"",""MaxDate"":""2030-05-01T08:10:00""}],""ResultCount"":1}";
                var builder = TestApiBuilder.For(backend);
                Locator.RegisterInstance(builder.CyleRaTeetimeResultApi);
                Locator.RegisterInstance(builder.CyleRaFacilitytApi);

                app.StartActivity(new Intent(app, typeof(MainActivity)));
                var screen = Tests.CourseAppAccount.AccountScreensTests.WaitFor("TextView #course_name");
                Assert.Contains("TextView #course_name \"Pine Hills\"", screen);
                Assert.Contains("TextView #price_range \"$40", screen);
                Assert.Contains(backend.Asked, r => r.StartsWith($"GET /rest/channel/{channel}/facility-summaries?q=geolocation&latitude=33.75&longitude=-84.39"));

                // A day turned on the date picker is searched; the map button opens the results' map.
                var day = DateTime.Today.AddDays(3).ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
                AppHost.Execute("tap date_selector");
                AppHost.Execute("type datePicker " + day);
                AppHost.Execute("tap button1");
                Assert.Contains(backend.Asked, r => r.Contains("date-min=" + day));
                // Two golfers and a price range chosen in the filters search again for them.
                AppHost.Execute("tap fab_filters");
                AppHost.Execute("tap two_golfers");
                AppHost.Execute("type price_bar 20 60");
                Assert.Contains("TextView #chip_golfers \"2 GOLFERS\"", AppHost.Execute("tap btn_filter_now"));
                for (var i = 0; i < 100 && !backend.Asked.ToList().Exists(r => r.Contains("&players=2&")); i++) Thread.Sleep(50);
                Assert.Contains(backend.Asked.ToList(), r => r.Contains("&players=2&") && r.Contains("&price-min=20&price-max=60&"));

                AppHost.Execute("tap fab_map");
                screen = Tests.CourseAppAccount.AccountScreensTests.WaitFor("#header_course_name \"Pine Hills\"");
                Assert.StartsWith("CyleRa.Droid.MapActivity", screen);
                Assert.Contains("#header_course_name \"Pine Hills\"", screen);
                AppHost.Execute("back");
                // A course found opens its tee-times page with the facility's details.
                backend.Answers[$"GET /rest/channel/{channel}/facilities/1001"] = @"{""ID"":1001,""Name"":""Pine Hills"",""Address"":{""Line1"":""1 Fairway Dr"",""City"":""Atlanta""}}";
                backend.Answers[$"GET /rest/channel/{channel}/facilities/1001/tee-times/sold"] = "[]";
                AppHost.Execute("tap course_name");
                screen = Tests.CourseAppAccount.AccountScreensTests.WaitFor("\"1 Fairway Dr, Atlanta");
                Assert.StartsWith("CyleRa.Droid.FacilityTeetimesDetailsActivity", screen);
                Assert.Contains("TextView #course_name \"Pine Hills\"", screen);
                Assert.Contains(backend.Asked, r => r.StartsWith($"GET /rest/channel/{channel}/facilities/1001?expand="));
                Assert.Contains(backend.Asked, r => r.StartsWith($"GET /rest/channel/{channel}/facilities/1001/tee-times/sold?date-min="));
            }
            finally
            {
                ActivityThread.Stop();
            }
        }

        [Fact]
        public void FiltersAppliedAgainForTwoGolfersKeepTheTimesChosenBefore()
        {
            var data = Path.Combine(Path.GetTempPath(), "cylera-host-tests", Guid.NewGuid().ToString("N"));
            try
            {
                var backend = new Backend();
                Plugin.Geolocator.CrossGeolocator.SetPosition(new Plugin.Geolocator.Abstractions.Position(33.75, -84.39));
                var app = AppHost.CreateApplication("course", AppHost.FindRoot(), data);
                backend.Answers[$"GET /rest/channel/{CyleRa.Model.AppEnvironment.ChannelId}/facility-summaries"] = @"{""Items"":[{""ID"":1001,""Name"":""Pine Hills"",""MinPrice"":40.0,""MaxPrice"":60.0,""CurrencyCode"":""USD""}],""ResultCount"":1}";
                Locator.RegisterInstance(TestApiBuilder.For(backend).CyleRaTeetimeResultApi);
                app.StartActivity(new Intent(app, typeof(MainActivity)));
                Tests.CourseAppAccount.AccountScreensTests.WaitFor("TextView #course_name");

                // Times chosen once stay when the filters are applied again for two golfers.
                AppHost.Execute("tap fab_filters");
                AppHost.Execute("type hour_bar 9 15");
                AppHost.Execute("tap btn_filter_now");
                AppHost.Execute("tap fab_filters");
                AppHost.Execute("tap two_golfers");
                Assert.Contains("TextView #chip_time \"9:00 AM - 3:00 PM\"", AppHost.Execute("tap btn_filter_now"));
                for (var i = 0; i < 100 && !backend.Asked.ToList().Exists(r => r.Contains("&players=2&")); i++) Thread.Sleep(50);
                var search = Assert.Single(backend.Asked.ToList(), r => r.Contains("&players=2&"));
                Assert.Contains("&time-min=09%3A00&time-max=15%3A00&", search);
            }
            finally
            {
                ActivityThread.Stop();
            }
        }

        [Fact]
        public void ResetFiltersAppliedGiveTheDefaultSortAgain()
        {
            try
            {
                Tests.CourseAppAccount.AccountScreensTests.StartToTheMainScreen();

                // Price, then the distance button, each applied; then the filters are reset and applied.
                foreach (var view in new[] { "fab_filters", "sort_price", "btn_filter_now", "fab_filters", "sort_distance", "btn_filter_now", "fab_filters", "btn_reset_filter", "btn_filter_now" })
                    AppHost.Execute("tap " + view);

                Assert.Equal(Cylera.Mobile.TeetimesResult.Models.TeetimeSortingType.Distance, Locator.Get<Cylera.Mobile.TeetimesResult.Providers.ITeetimesFiltersProvider>().Sorting);
            }
            finally
            {
                ActivityThread.Stop();
            }
        }

        // The facility search's time filter: a window chosen and applied stays when the sheet is opened again and applied untouched.
        [Fact]
        public void TheFacilitySearchKeepsItsTimeWindowWhenItsSheetIsAppliedAgainUntouched()
        {
            var data = Path.Combine(Path.GetTempPath(), "cylera-host-tests", Guid.NewGuid().ToString("N"));
            try
            {
                var builder = TestApiBuilder.For(new Backend());
                var app = AppHost.CreateApplication("course", AppHost.FindRoot(), data);
                Locator.RegisterInstance(builder.CyleRaTeetimeResultApi);
                Locator.RegisterInstance(builder.CyleRaFacilitytApi);
                app.StartActivity(new Intent(app, typeof(CyleRa.Droid.FacilitySearch.FacilitySearchCourseAppActivity)));
                Tests.CourseAppAccount.AccountScreensTests.WaitFor("#fragmentCourseAppFacilties_filterBar_time");

                AppHost.Execute("tap fragmentCourseAppFacilties_filterBar_time");
                AppHost.Execute("type seekbar 9 23");
                Assert.Contains("#fragmentCourseAppFacilties_filterBar_time \"From 9:00 AM\"", AppHost.Execute("tap fragment_filter_bottom_filter"));
                AppHost.Execute("tap fragmentCourseAppFacilties_filterBar_time");
                Assert.Contains("#fragmentCourseAppFacilties_filterBar_time \"From 9:00 AM\"", AppHost.Execute("tap fragment_filter_bottom_filter"));
            }
            finally
            {
                ActivityThread.Stop();
            }
        }
    }
}
