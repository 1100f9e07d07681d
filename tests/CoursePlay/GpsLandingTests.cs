using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CyleRa.CoursePlay.Scoring.Score;
using CyleRa.CoursePlay.Service;
using CyleRa.CoursePlay.Service.RoundScoring;
using CyleRa.Mobile.Models.DataContracts;
using Xunit;

namespace Tests.CoursePlay
{
    public class GpsLandingTests
    {
        class Screen : IGpsLandingPageViewManager
        {
            public List<GpsLandingPageRow> Rows;
            public Action EndRound;
            public string Started;
            public void IsBusy(bool busy) { }
            public void OnError(Exception ex) => throw ex;
            public void OnInitialized() { }
            public void RefreshList(List<GpsLandingPageRow> rows) => Rows = rows;
            public Task<FacilityDetail> GetLocationAsync() => Task.FromResult(new FacilityDetail { ID = 12, Latitude = 40, Longitude = -75 });
            public void GoToResumeRound() { }
            public void GoToStartRound(string courseId) => Started = courseId;
            public void GoToSearchView(string courseId) { }
            public void GoToScorecardView() { }
            public void GoToStatisticsView() { }
            public void GoToSettingsView() { }
            public void CancelRoundPopUp(string title, string message, string cancelBtn, string endRoundBtn, Action endRoundBtnAction) => EndRound = endRoundBtnAction;
        }

        [Fact]
        public async Task LandingOffersTheRoundInProgressThenTheCourseNearby()
        {
            var game = new StrokePlayGame();
            game.Initialize(RoundGameTests.NineHoles(), new List<IPlayer> { RoundGameTests.P(1) }, RoundGameTests.Slope(), new StatTracking(), false, null);
            game.CourseInformation = new CourseInfo { CourseName = "Oaks" };
            var cache = new DeviceCache { Round = game };
            var courses = new RoundSetupTests.Courses();
            var screen = new Screen();
            var viewModel = GpsLandingPageViewModel.NewInstance(new CourseHoleLookupService(courses, courses, courses),
                new RoundScoringService(cache, ScoringApiTests.Api<CyleRa.CoursePlay.Service.Refit.IScoringRoundApiRefit>(new ScoringApiTests.Backend())), screen, courses, 3, 5);

            await viewModel.LoadAsync(true);
            var resume = Assert.IsType<GpsResumeCourseInfoRow>(screen.Rows[0]);
            Assert.Equal("Oaks", resume.Title);
            Assert.Equal(new[] { GpsLandingPageViewTypes.Resume, GpsLandingPageViewTypes.Search, GpsLandingPageViewTypes.Scorecards, GpsLandingPageViewTypes.Stats, GpsLandingPageViewTypes.Settings },
                screen.Rows.Select(r => r.Type));

            resume.CancelRound();
            screen.EndRound();
            Assert.Null(cache.Round);
            var nearby = Assert.IsType<GpsCourseInfoRow>(screen.Rows[0]);
            Assert.Equal("Pines", nearby.Title);
            nearby.NavigateTo();
            Assert.Equal("77", screen.Started);
            Assert.Equal("77", viewModel.CourseId);
        }
    }
}
