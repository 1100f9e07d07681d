using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using CyleRa.CoursePlay.Extensions;
using CyleRa.CoursePlay.Scoring.Score;
using CyleRa.CoursePlay.Service.Account.Providers;
using CyleRa.CoursePlay.Service.Refit;
using Refit;
using Xunit;

namespace Tests.CoursePlay
{
    public class ScoringApiTests
    {
        internal class Backend : HttpMessageHandler
        {
            public HttpRequestMessage Last;
            public string Answer;

            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                Last = request;
                return Task.FromResult(new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(Answer, Encoding.UTF8, "application/json") });
            }
        }

        class Signer : IGpsConfigurationProvider
        {
            public string AppKey => "app";

            public string GenerateSignature(out string timeStamp)
            {
                timeStamp = "1700000000";
                return "sig-" + timeStamp;
            }
        }

        internal static T Api<T>(HttpMessageHandler backend) =>
            RestService.For<T>(new HttpClient(new ScoringSignatureMessageHandler(backend) { SignatureGenerator = new Signer() }) { BaseAddress = new System.Uri("http://localhost/v1.1") },
                new RefitSettings(new NewtonsoftJsonContentSerializer()));

        internal const string RoundJson = @"{""id"":7,""userId"":1,""scoringType"":0,""handicapScoring"":true,""handicapPercentage"":1.0,
            ""teamSetup"":""t1|u:1:2,t2|f:5:0"",""friends"":[{""id"":5,""name"":""Ann"",""email"":""ann@example.com""}],
            ""holeSummaries"":[{""holeNumber"":1,""par"":4,""holeHandicap"":1,""score"":5},{""holeNumber"":2,""par"":3,""holeHandicap"":2,""score"":3},
                               {""holeNumber"":1,""friendId"":5,""par"":4,""holeHandicap"":1,""score"":4}]}";

        [Fact]
        public async Task ScorecardHistoryRoundIsFetchedSignedAndShownAsScorecard()
        {
            var backend = new Backend { Answer = RoundJson };
            var round = await Api<IScoringRoundApiRefit>(backend).GetRoundAsync(7);

            Assert.Equal("http://localhost/v1.1/rounds/7", backend.Last.RequestUri.ToString());
            Assert.Equal("app", backend.Last.Headers.GetValues("AppKey").Single());
            Assert.Equal("sig-1700000000", backend.Last.Headers.GetValues("Sig").Single());
            Assert.False(backend.Last.Headers.Contains(ScoringSignatureHeaderConst.ScoringSignature));

            var card = (PlayerScorecard)round.GetScorecard();
            Assert.Equal(9, card.Holes.Count);
            var you = card.GameScoring.Single(s => s.Player.Id == 1);
            Assert.Equal("You", you.Player.Name);
            Assert.Equal(new[] { 5, 3, -1 }, you.HolesScoring.Take(3).Select(h => h.GrossScore));
            Assert.Equal(4, you.HolesScoring[0].NetScore);
            Assert.Equal(StrokeType.Bogey, you.HolesScoring[0].StrokeType);
            Assert.Equal("Ann", card.GameScoring.Single(s => s.Player.Id == 5).Player.Name);
        }

        [Fact]
        public async Task ScorecardHistoryRoundOnAGermanDeviceKeepsTheDecimalHandicap()
        {
            var culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                var backend = new Backend { Answer = RoundJson.Replace("t1|u:1:2,", "t1|u:1:2.4,") };
                var round = await Api<IScoringRoundApiRefit>(backend).GetRoundAsync(7);

                var you = ((PlayerScorecard)round.GetScorecard()).GameScoring.Single(s => s.Player.Id == 1);
                Assert.Equal(2.4, you.Player.Handicap, 3);
                Assert.Equal(4, you.HolesScoring[0].NetScore);
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }
    }
}
