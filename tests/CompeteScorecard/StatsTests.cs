using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.Features.CoursePlay.Models.Stats;
using CyleRa.Compete.Features.CoursePlay.ViewModels.Stats;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using Cylera.Mobile.Services.AuthenticationService;
using Xunit;
using static Tests.CompeteCore.CompeteHost;
using Screen = Tests.CompeteCore.Screen;

namespace Tests.CompeteScorecard
{
    [Collection("CompeteLocator")]
    public class StatsTests
    {
        // The 18-hole statistics page: best, average and worst rounds, and the share of holes by
        // score to par (eagles count as birdie or better).
        [Fact]
        public async Task Stats_ShowTheLifetimeScoresAndTheirShareByScoreToPar()
        {
            await SignIn();
            Api.Replies["/api/v2/scoring/playerRounds/stats/summary"] = Ok("{\"HoleScoreStats\":{\"PercentEagle\":0.05,\"PercentBirdie\":0.1,\"PercentPar\":0.5,\"PercentBogey\":0.25,\"PercentDoubleBogey\":0.1}," +
                "\"RoundLifetimeAverages\":{\"BestTotalGross\":78,\"WorstTotalGross\":96,\"AverageGrossStrokesUnRounded\":84.5}}");
            var view = Screen.Of<ICoursePlayStatsViewManager>(out var screen);
            var viewModel = new CoursePlayStatsViewModel(view, Locator.Get<IAuthenticationService>(), Locator.Get<IPlayerRoundStatsService>(), RoundType.EighteenHoles);

            viewModel.Load();

            var items = (List<StatsItemBase>)screen.WaitFor(nameof(ICoursePlayStatsViewManager.OnRefresh))[0];
            Assert.Equal(new[] { "78", "85", "96" }, items.OfType<StatsItemScoreAverageRow>().Single().Items.Select(x => x.TextValue));
            var shares = items.OfType<StatsItemScoresPercRow>().First(x => x.GetType() == typeof(StatsItemScoresPercRow));
            Assert.Equal(new[] { "15%", "50%", "25%", "10%" }, shares.Items.Select(x => x.TextValue));
            Assert.Contains("numberOfHoles=18", Api.Sent.Last(x => x.Request.RequestUri.AbsolutePath.EndsWith("/stats/summary")).Request.RequestUri.Query);
        }
    }
}
