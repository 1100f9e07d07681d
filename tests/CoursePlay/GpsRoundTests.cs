using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using CyleRa.CoursePlay;
using CyleRa.CoursePlay.HoleGps.Model;
using CyleRa.CoursePlay.Scoring.Score;
using CyleRa.CoursePlay.Service.Refit;
using CyleRa.CoursePlay.Service.RoundScoring;
using Newtonsoft.Json.Linq;
using Refit;
using Xunit;

namespace Tests.CoursePlay
{
    public class GpsRoundTests
    {
        class Backend : HttpMessageHandler
        {
            public string Posted;

            protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                Posted = request.Method + " " + request.RequestUri.AbsolutePath + " " + await request.Content.ReadAsStringAsync();
                return new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(@"{""id"":99}", Encoding.UTF8, "application/json") };
            }
        }

        class Screen : IRoundViewManager
        {
            public List<string> Shown = new List<string>();
            public Action<bool> Save;
            public Action End;
            public TaskCompletionSource<bool> Loaded = new TaskCompletionSource<bool>(), Ended = new TaskCompletionSource<bool>();
            public void SetHoleNumberText(string main, string subText) => Shown.Add(main + " " + subText);
            public void EnableHoleNavigation(bool enablePreviousHole, bool enableNextHole) => Shown.Add($"prev:{enablePreviousHole} next:{enableNextHole}");
            public string HoleParText { set => Shown.Add(value); }
            public string HoleHandicapText { set => Shown.Add(value); }
            public string EndRoundButtonText { set { } }
            public string SaveRoundButtonText { set => Shown.Add("save:" + value); }
            public void IsBusy(bool busy) { }
            public void OnError(Exception ex) { Loaded.TrySetException(ex); Ended.TrySetException(ex); }
            public void OnInitialized() => Loaded.TrySetResult(true);
            public void OnRoundLoaded(RoundGame round) { }
            public void OnRoundActionFail(Exception ex) => Loaded.TrySetException(ex);
            public void OnRoundEnded() => Ended.TrySetResult(true);
            public void OnSavingRoundError(Exception ex) => Ended.TrySetException(ex);
            public void SaveRoundPopUp(string title, string message, string saveBtn, string cancelBtn, Action<bool> saveBtnAction) => Save = saveBtnAction;
            public void CancelRoundPopUp(string title, string message, string cancelBtn, string endRoundBtn, Action endRoundBtnAction) => End = endRoundBtnAction;
        }

        [Fact]
        public async Task RoundIsPlayedHoleByHoleAndSavedToScorecards()
        {
            var game = new StrokePlayGame();
            game.Initialize(RoundGameTests.NineHoles(), new List<IPlayer> { RoundGameTests.P(1, 9), RoundGameTests.P(5) }, RoundGameTests.Slope(), new StatTracking { IsTrackPutts = true }, true, null);
            game.CourseInformation = new CourseInfo
            {
                FeatureCoordinatesByHole = new Dictionary<int, HoleFeatureCoordinates>
                {
                    [1] = new HoleFeatureCoordinates { HoleNumber = 1, TeeDefault = new LatLng(40.0, -75.0), GreenCenter = new LatLng(40.003, -75.0), GreenFront = new LatLng(40.0029, -75.0) }
                }
            };
            var cache = new DeviceCache { Round = game, LastHole = 1 };
            var backend = new Backend();
            var api = RestService.For<IScoringRoundApiRefit>(new HttpClient(backend) { BaseAddress = new Uri("http://localhost/v1.1") }, new RefitSettings(new NewtonsoftJsonContentSerializer()));
            var screen = new Screen();
            var viewModel = RoundViewModel.GetInstance(new RoundScoringService(cache, api), screen, cache, null);

            viewModel.Start();
            await screen.Loaded.Task;
            viewModel.SaveLastHoleNumberViewed(1);
            Assert.Equal(new[] { "Hole 1 of 9", "Par 4", "HCP 1", "prev:False next:True" }, screen.Shown.Take(4));

            // From the tee: about 365 yards to the centre, so the target is a drive (230 yards) out.
            var distances = viewModel.GetDistanceFeatures(1);
            Assert.Equal(new[] { "Center", "Front" }, distances.Select(d => d.Label));
            Assert.InRange(distances[0].Distance, 360, 370);
            var target = viewModel.CalculateHoleCenterCoordinates(1);
            Assert.InRange(target.Lat, 40.0018, 40.0020);
            Assert.True(RoundViewModel.ShouldSnapToGreenCenter(new GeoCoordinate(40.003, -75.0), new GeoCoordinate(40.00302, -75.0), out var snapped));

            viewModel.EndRound();
            Assert.NotNull(screen.End);
            for (int hole = 1; hole <= 9; hole++)
            {
                viewModel.SaveScoresPerHoleAndId(hole, 1, 5, 2, "Hit", 0, 0);
                viewModel.SaveScoresPerHoleAndId(hole, 5, 4, 2, "Left", 0, 0);
            }
            Assert.Same(game, cache.Round);
            viewModel.EndRound();
            screen.Save(true);
            await screen.Ended.Task;

            Assert.Null(cache.Round);
            Assert.StartsWith("POST /v1.1/rounds/ ", backend.Posted);
            var posted = JObject.Parse(backend.Posted.Substring(backend.Posted.IndexOf('{')));
            Assert.Equal("t1|u:1:9,t2|f:5:0", (string)posted["teamSetup"]);
            Assert.Equal(18, posted["holeSummaries"].Count());
            Assert.Equal(5, (int?)posted["holeSummaries"].First(h => h["friendId"] == null || h["friendId"].Type == JTokenType.Null)["score"]);
        }
    }
}
