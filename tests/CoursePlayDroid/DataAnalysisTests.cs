using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using CyleRa.CoursePlay.Account.Model;
using CyleRa.CoursePlay.Service;
using CyleRa.CoursePlay.Service.Account.Service;
using CyleRa.CoursePlay.Service.DataAnalysis;
using CyleRa.CoursePlay.Service.Refit;
using CyleRa.CoursePlay.Service.Refit.Converters;
using Tests.CoursePlay;
using Xunit;

namespace Tests.CoursePlayDroid
{
    public class DataAnalysisTests
    {
        class Stats : HttpMessageHandler
        {
            public readonly List<Uri> Asked = new List<Uri>();

            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                Asked.Add(request.RequestUri);
                var json = request.RequestUri.AbsolutePath switch
                {
                    "/v1.1/dataAnalysis/" => @"{""overallSummary"":{""scoringSummary"":{""averageScore"":44.25,""eaglePercentage"":0,""birdiePercentage"":10,""parPercentage"":40,""bogeyPercentage"":30,""doubleBogeyPercentage"":15,""tripleBogeyPercentage"":5},
                                               ""strokeSummary"":{""par3Average"":3.5,""par4Average"":4.75,""par5Average"":5.5,""front9Average"":44.25}}}",
                    "/v1.1/dataAnalysis/scoring" => @"{""data"":[{""year"":2025,""numberOfRounds"":1,""low"":46,""high"":46},{""year"":2026,""numberOfRounds"":3,""low"":41,""high"":49}]}",
                    "/v1.1/dataAnalysis/fairwayaccuracy" => @"{""data"":[{""year"":2025,""numberOfRounds"":1,""hitPercentage"":20},{""year"":2026,""numberOfRounds"":3,""hitPercentage"":60}]}",
                    "/v1.1/dataAnalysis/green" => @"{""data"":[{""year"":2026,""numberOfRounds"":4,""puttingAveragePerRound"":16,""numberOfParSaves"":3,""numberOfHoleSummaries"":12}]}",
                    _ => @"{""data"":[]}",
                };
                return Task.FromResult(new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(json, Encoding.UTF8, "application/json") });
            }
        }

        class Account : IGpsAccountService
        {
            public User User;
            public Task<User> GetScoringUserAsync(bool forceFetch = false) => Task.FromResult(User);
        }

        class Screen : IDataAnalysisViewManager
        {
            public IList<SummaryBaseItem> Rows;
            public string[] Login;
            public bool Busy;
            public bool? Holes;

            public void RunOnUiThread(Action action) => action();
            public void OnRefresh(IList<SummaryBaseItem> items) => Rows = items;
            public void OnInitialized() { }
            public void RequireAuthentication(string title, string message, string action) => Login = new[] { title, message, action };
            public void OnError(Exception ex) => throw ex;
            public void IsBusy(bool busy) => Busy = busy;
            public void UpdateHoleSelection(bool isEighteen) => Holes = isEighteen;
        }

        static DataAnalysisViewModel Model(Stats backend, User user, Screen screen) =>
            DataAnalysisViewModel.NewInstance(ScoringApiTests.Api<IDataAnalysisApiRefit>(backend), new Account { User = user }, new DataAnalisysApiConverterRefit(), screen);

        [Fact]
        public async Task NineHoleStatisticsAreLoadedForTheScoringUserAndSummedOverTheYears()
        {
            var backend = new Stats();
            var screen = new Screen();
            await Model(backend, new User { Id = 42 }, screen).LoadSummaryAsync(false);

            Assert.Equal(5, backend.Asked.Count);
            Assert.All(backend.Asked, uri => Assert.Contains("filter=userId%3Aeq%3A42", uri.Query));
            Assert.All(backend.Asked, uri => Assert.Contains("roundType=1", uri.Query));
            Assert.False(screen.Busy);

            var header = (SummaryHeader)screen.Rows[0];
            header.EighteenBtnClick();
            Assert.True(screen.Holes);

            var scores = (SummaryScoresItem)screen.Rows[1];
            Assert.Equal(new double[] { 41, 44.3, 49 }, new[] { scores.BestScore, scores.AverageScore, scores.WorstScore });
            Assert.Equal(new double[] { 0, 10, 40, 30, 15, 5 }, scores.Items.Select(i => i.Value));

            var fairways = (SummaryItem<FairwaysType, double>)screen.Rows[3];
            Assert.Equal(50, fairways.Items.Single(i => i.Type == FairwaysType.Hit).Value);
            var shortGame = (SummaryItem<ShortGameType, double>)screen.Rows[4];
            Assert.Equal(25, shortGame.Items.Single(i => i.Type == ShortGameType.UpAndDowns).Value);
            Assert.True(((SummaryItem<HazardsType, double>)screen.Rows[5]).EmptyData);
        }

        [Fact]
        public async Task WithoutAScoringUserTheScreenAsksToLogInAndNothingIsFetched()
        {
            var backend = new Stats();
            var screen = new Screen();
            await Model(backend, null, screen).LoadSummaryAsync(true);

            Assert.Empty(backend.Asked);
            Assert.Null(screen.Rows);
            Assert.Equal(GpsText.LoginToViewStatisticsAction, screen.Login[2]);
            Assert.False(screen.Busy);
        }
    }
}
