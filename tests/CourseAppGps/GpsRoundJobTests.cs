using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Android.App;
using CyleRa.Business;
using CyleRa.Business.Services.CyleRaApi;
using CyleRa.CoursePlay;
using CyleRa.CoursePlay.Scoring.Score;
using CyleRa.CoursePlay.Service;
using CyleRa.Droid.CoursePlayM;
using Refit;
using Host;
using Tests.CoursePlay;
using Xunit;

namespace Tests.CourseAppGps
{
    /// <summary>
    /// The GPS round: the course list the Play tab asks for, and a round kept on the device scored
    /// hole by hole up to its scorecard; the Play tab's scorecard history.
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
                var main = Tests.CourseAppScreens2.AccountScreensTests.StartToTheMainScreen();
                var game = new StrokePlayGame();
                game.Initialize(RoundGameTests.NineHoles(), new List<IPlayer> { RoundGameTests.P(1, 9) }, RoundGameTests.Slope(), new StatTracking(), false, null);
                Locator.Get<ICoursePlayCache>().SaveRoundAsync(game).Wait();

                // The Play tab's Scorecards row (below the kept round's and the search rows) opens the history.
                main.SelectTab(3);
                ActivityThread.RunUntilIdle();
                AppHost.Execute("tap clickableView 4");
                ActivityThread.RunUntilIdle();
                Assert.IsType<ScorecardHistoryActivity>(ActivityThread.CurrentActivity);
                Assert.Contains("ViewSwitcher #viewSwitcher", ActivityThread.DumpScreen());
                AppHost.Execute("back");

                GpsRoundActivity.Start(main);
                ActivityThread.RunUntilIdle();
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
