using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Android.App;
using CyleRa.Business;
using CyleRa.Business.Services.CyleRaApi;
using CyleRa.CoursePlay.Account.Model;
using CyleRa.CoursePlay.Service;
using CyleRa.CoursePlay.Service.Refit;
using CyleRa.CoursePlay.Service.ScoringFriend;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Droid.CoursePlayM;
using CyleRa.Model;
using Refit;
using Host;
using Tests.CoursePlay;
using Tests.CourseAppAccount;
using Tests.SharedServices;
using Xunit;

namespace Tests.CourseAppGps
{
    /// <summary>
    /// The GPS round: the course list the Play tab asks for, and a round started from the Play tab on
    /// the course nearby, through the round setup, kept on the device and scored hole by hole up to
    /// its scorecard; the Play tab's scorecard history.
    /// </summary>
    [Collection("CompeteLocator")]
    public class GpsRoundJobTests
    {
        [Fact]
        public async Task TheCourseListIsAskedOnItsRoute()
        {
            var backend = new ScoringApiTests.Backend { Answer = "{\"Items\":[{\"Data\":{\"CourseId\":17001,\"CyleRaFacilityId\":1001}}],\"TotalRecords\":1}" };
            var builder = new CyleRaApiBuilder(new RefitSettings(new NewtonsoftJsonContentSerializer()), new HttpClient(backend) { BaseAddress = new Uri("http://localhost") });

            var list = await builder.CourseAppsScoringService.GetCourseListAsync(12, 39.74m, -104.99m, 5, 1, null);

            Assert.StartsWith("/applications/12/courses?", backend.Last.RequestUri.PathAndQuery);
            Assert.Contains("latitude=39.74", backend.Last.RequestUri.Query);
            Assert.Equal(17001, list.Items[0].Data.CourseId);
        }

        [Fact]
        public void AKeptRoundIsScoredAndItsScorecardShown()
        {
            try
            {
                var main = AccountScreensTests.StartToTheMainScreen();
                // The server side: the app's main facility, the course near it (nine par 4s, a white tee), no scoring friends or rounds, the log-in.
                var courses = "/applications/" + CyleraConfigConstant.ApplicationId + "/courses";
                var course = "{\"CourseId\":17001,\"CyleRaFacilityId\":1001,\"CourseName\":\"Cherry Creek Links\",\"NumberOfHoles\":9,\"TeeMarkers\":[{\"Name\":\"White\",\"Ratings\":[{\"Gender\":0,\"Slope\":120}]}]," +
                    "\"MaleHoleHandicaps\":[" + string.Join(",", Enumerable.Range(1, 9).Select(h => "{\"HoleNumber\":" + h + ",\"Par\":4,\"Handicap\":" + h + "}")) + "]}";
                var backend = new ApiStub()
                    .On("GET /rest/channel/" + AppEnvironment.ChannelId + "/facilities/" + CyleraConfigConstant.MainFacilityId, "{\"ID\":1001,\"Latitude\":39.74,\"Longitude\":-104.99}")
                    .On("GET " + courses, "{\"Items\":[{\"Data\":" + course + "}],\"TotalRecords\":1}")
                    .On("GET " + courses + "/17001/holes", "[]")
                    .On("GET /v1.1/friends", "{\"data\":[],\"total\":0}")
                    .On("GET /v1.1/rounds", "{\"data\":[],\"total\":0}")
                    .On("POST /rest/customers/ann@golf.test/authentication-token", "\"tok-1\"")
                    .On("GET /rest/customers/ann@golf.test", "{\"EMailAddress\":\"ann@golf.test\",\"FirstName\":\"Ann\",\"Address\":{}}");
                var api = new CyleRaApiBuilder(new RefitSettings(new NewtonsoftJsonContentSerializer()), new HttpClient(backend) { BaseAddress = new Uri("http://localhost") });
                Locator.RegisterInstance(api.CyleRaFacilityApi);
                Locator.RegisterInstance(api.CourseAppsScoringService);
                Locator.RegisterInstance(api.CourseHoleGpsServiceCourseApp);
                Locator.RegisterInstance<IScoringFriendApi>(ScoringApiTests.Api<IScoringFriendApiRefit>(backend));
                Locator.RegisterInstance<IScoringRoundApi>(ScoringApiTests.Api<IScoringRoundApiRefit>(backend));
                var auth = AuthenticationTests.CreateService(backend);
                auth.AuthenticateUserAsync("ann@golf.test", "golfer123").Wait();
                Locator.RegisterInstance<IAuthenticationService>(auth);
                // The scoring account that signing in makes is kept on the device.
                Locator.Get<ICoursePlayCache>().SaveScoringUserAsync(new GuidScoringUser { User = new User { Id = 5001 } }).Wait();

                // The Play tab's Scorecards row (below the nearby course's and the search rows) opens the history.
                main.SelectTab(3);
                Assert.Contains("#courseName \"Cherry Creek Links\"", AccountScreensTests.WaitFor("Cherry Creek Links"));
                Assert.Contains(main.SupportFragmentManager.Fragments, f => f is CyleRa.Droid.Fragments.GpsLandingFragment);
                Assert.Contains("TextView #text1 \"Stroke Play\"", ActivityThread.DumpScreen());
                AppHost.Execute("tap clickableView 4");
                ActivityThread.RunUntilIdle();
                Assert.IsType<ScorecardHistoryActivity>(ActivityThread.CurrentActivity);
                Assert.Contains("ViewSwitcher #viewSwitcher", ActivityThread.DumpScreen());
                AppHost.Execute("back");

                // Start Round on the nearby course, through the round setup (Start Round finishes the setup).
                AppHost.Execute("tap startRoundBtn 1");
                Assert.Contains("#start_view \"White\"", AccountScreensTests.WaitFor("\"White\""));
                AppHost.Execute("tap continue_action");
                AppHost.Execute("tap start_action");
                // Back on the Play tab, the round in progress is resumed.
                Assert.Same(main, ActivityThread.CurrentActivity);
                AppHost.Execute("tap resumeRoundBtn 1");
                AccountScreensTests.WaitFor("\"Hole 1\"");
                Assert.IsType<GpsRoundActivity>(ActivityThread.CurrentActivity);
                Assert.Contains("\"Hole 1\"", ActivityThread.DumpScreen());
                Assert.Contains("#score_view \"-\"", ActivityThread.DumpScreen());
                Assert.True(ActivityThread.Tap("name_view"));
                ActivityThread.RunUntilIdle();
                Assert.True(ActivityThread.Tap("doneBtn"));
                ActivityThread.RunUntilIdle();
                Assert.Contains("#score_view \"4\"", ActivityThread.DumpScreen());

                Assert.True(ActivityThread.Tap("fab_scorecard"));
                ActivityThread.RunUntilIdle();
                Assert.IsType<GpsRoundScorecardDetailActivity>(ActivityThread.CurrentActivity);
                Assert.Contains("TextView \"PAR\"", ActivityThread.DumpScreen());
            }
            finally
            {
                ActivityThread.Stop();
            }
        }
    }
}
