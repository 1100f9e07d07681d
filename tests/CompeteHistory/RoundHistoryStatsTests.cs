using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.Droid;
using CyleRa.Compete.Droid.Features.CoursePlay.Fragments.Stats;
using CyleRa.Compete.Navigation.Models;
using Host;
using Xunit;
using static Tests.CompeteCore.CompeteHost;
using static Tests.CompeteSocial.CompeteSocialTests;

namespace Tests.CompeteHistory
{
    /// <summary>
    /// A signed-in golfer's finished round in Round History, in Stats and behind its shared
    /// scorecard link, on the Android stand-in as the app starts.
    /// </summary>
    [Collection("CompeteLocator")]
    public class RoundHistoryStatsTests
    {
        [Fact]
        public async Task A_finished_round_shows_in_round_history_and_stats_and_its_scorecard_link_opens_it()
        {
            await SignIn();
            var round = "{\"PlayerRoundId\":9,\"SharedScorecardId\":9,\"PlayerCustomerId\":\"" + CustomerId + "\",\"IsFinalized\":true,\"TotalGrossStrokes\":42," +
                "\"TeeTimeUtc\":\"2026-12-01T15:00:00Z\",\"GolfCourse\":{\"CourseName\":\"Platte River Nine\"},\"Holes\":[]}";
            Api.Replies["/api/v2/scoring/playerRounds"] = Ok("{\"Items\":[" + round + "]}");
            Api.Replies["/api/v2/scoring/playerRounds/stats/summary"] = Ok("{\"HoleScoreStats\":{\"PercentEagle\":0.0556,\"PercentBirdie\":0.0555,\"PercentPar\":0.3333,\"PercentBogey\":0.3333,\"PercentDoubleBogey\":0.2222}," +
                "\"RoundLifetimeAverages\":{\"BestTotalGross\":42,\"WorstTotalGross\":42,\"AverageGrossStrokesUnRounded\":42.5}}");
            Api.Replies["/api/v2/scoring/sharedScorecards/9"] = Ok("{\"SharedScorecardId\":9,\"PlayerRounds\":[" + round + "]}");
            var app = AppHost.CreateApplication("compete", AppHost.FindRoot(), Path.Combine(Path.GetTempPath(), "cylera-host-tests", Guid.NewGuid().ToString("N")));
            try
            {
                MainActivity.ShowMainActivity(app, FeatureItem.RoundHistory);
                var screen = RunUntil("#TitleLabel");
                Assert.Contains("TextView #TitleLabel \"Platte River Nine\"", screen);
                Assert.Contains("TextView #_scoreLabel \"42\"", screen);

                MainActivity.ShowMainActivity(app, FeatureItem.Stats);
                RunUntil("#cp_stats_detail_content");
                AppHost.Execute("tap _9Btn");
                screen = RunUntil("\"Best\"");
                Assert.Contains("TextView #_valueLabel \"42\"", screen);
                // The average's half rounds up; eagles count as birdie or better.
                Assert.Contains("TextView #_valueLabel \"43\"", screen);
                Assert.Contains("TextView #valueLabel \"11.1%\"", screen);
                // The rounding leftover goes to the first largest share, which keeps one decimal.
                Assert.Contains("TextView #valueLabel \"33.4%\"", screen);

                MainActivity.ShowMainActivity(app, FeatureItem.Competitions, deepLinkUrl: "https://compete.example/shared-scorecard/9/updated");
                Assert.StartsWith("CyleRa.Compete.Droid.Features.CoursePlay.Activities.ScoresGamesHistoryActivity", RunUntil("ScoresGamesHistoryActivity\n"));
            }
            finally
            {
                ActivityThread.Stop();
            }
        }

        // An eighteen-hole Stats page that Android makes again from its arguments still asks for eighteen-hole statistics.
        [Fact]
        public async Task A_stats_page_made_again_keeps_its_round_length()
        {
            await SignIn();
            Api.Replies["/api/v2/scoring/playerRounds/stats/summary"] = Ok("{}");
            var app = AppHost.CreateApplication("compete", AppHost.FindRoot(), Path.Combine(Path.GetTempPath(), "cylera-host-tests", Guid.NewGuid().ToString("N")));
            try
            {
                MainActivity.ShowMainActivity(app, FeatureItem.Stats);
                RunUntil("#cp_stats_detail_content");
                var main = (AndroidX.AppCompat.App.AppCompatActivity)ActivityThread.CurrentActivity;
                var sent = Api.Sent.Count;
                var page = AndroidX.Fragment.App.Fragment.Instantiate(main, typeof(StatsDetailFragment).FullName, new StatsDetailFragment(RoundType.Back).Arguments);
                main.SupportFragmentManager.BeginTransaction().Replace(Android.Resource.Id.Content, page).CommitNow();
                ActivityThread.RunUntilIdle();

                Assert.Contains(Api.Sent.Skip(sent), s => s.Request.RequestUri.Query == "?numberOfHoles=18");
            }
            finally
            {
                ActivityThread.Stop();
            }
        }
    }
}
