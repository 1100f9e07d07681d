using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using CyleRa.CoursePlay;
using CyleRa.CoursePlay.Account.Model;
using CyleRa.CoursePlay.CourseSearch.Model;
using CyleRa.CoursePlay.CourseSearch.Service;
using CyleRa.CoursePlay.HoleGps.Model;
using CyleRa.CoursePlay.Scoring;
using CyleRa.CoursePlay.Scoring.Score;
using CyleRa.CoursePlay.Service;
using CyleRa.CoursePlay.Service.CourseHoleLookup.CourseSearch.Model;
using CyleRa.CoursePlay.Service.CourseHoleLookup.CourseSearch.Model.V2.Scoring.GolfCourses;
using CyleRa.CoursePlay.Service.CourseHoleLookup.HoleGps.Model;
using CyleRa.CoursePlay.Service.CourseHoleLookup.HoleGps.Service;
using CyleRa.CoursePlay.Service.RoundScoring;
using CyleRa.CoursePlay.Service.RoundSetup;
using CyleRa.CoursePlay.Service.ScoringFriend;
using Cylera.Mobile.Services.Authentication.Models;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Mobile.Services.Common.EventArguments;
using Xunit;

namespace Tests.CoursePlay
{
    public class RoundSetupTests
    {
        // The signed-in user as the authentication service reports it.
        public class SignedIn : DispatchProxy
        {
            protected override object Invoke(MethodInfo method, object[] args) =>
                method.Name == nameof(IAuthenticationService.IsAuthenticated) ? Task.FromResult(true)
                : method.Name == nameof(IAuthenticationService.GetUserProfileAsync) ? Task.FromResult(new UserProfile { FirstName = "Kim", Handicap = 9 })
                : throw new NotSupportedException(method.Name);
        }

        internal class Courses : ICourseAppsScoringService, ICourseHoleGpsServiceCourseApp, ICourseServiceApiKeyProvider
        {
            public string ApiKey => "key";
            public int ApplicationId => 3;
            public async Task<CourseListResponseViewModel> GetCourseListAsync(int applicationId, decimal latitude, decimal longitude, float distance, int unit, int? page) =>
                new CourseListResponseViewModel { Items = new[] { new CourseInformationViewModel { Data = await GetCourseDetailAsync(applicationId, 77) } } };
            public Task<GolfCourseDetail> GetCourseDetailAsync(int applicationId, int golfCourseId) => Task.FromResult(new GolfCourseDetail
            {
                CourseId = golfCourseId, CourseName = "Pines", NumberOfHoles = 9,
                MaleHoleHandicaps = Enumerable.Range(1, 9).Select(h => new HoleHandicap { HoleNumber = h, Par = h == 2 ? 3 : 4, Handicap = h }).ToArray(),
                TeeMarkers = new[] { new TeeMarker { Name = "Blue", FrontNineDistanceYards = 3200, Ratings = new[] { new TeeMarkerRating { Gender = TeeMarkerGender.Male, Slope = 130 } } } },
            });
            public Task<IEnumerable<HoleFeaturesInfo>> GetCourseHoleFeaturesAsync(int applicationId, int golfCourseId) =>
                Task.FromResult<IEnumerable<HoleFeaturesInfo>>(new[] { new HoleFeaturesInfo { HoleNumber = 1, GreenCenter = new LatLng(40, -75) } });
        }

        class Screens : IRoundDetailPresenter, IGameDetailPresenter
        {
            public event EventHandler<StringEventArgs> QueryRoundDetailEvent;
            public event EventHandler OnStartRoundEvent;
            public TaskCompletionSource<IList<TeeDetail>> Detail = new TaskCompletionSource<IList<TeeDetail>>();
            public TaskCompletionSource<bool> Started = new TaskCompletionSource<bool>();
            public bool TeamsAsked;
            public void Query(string courseId) => QueryRoundDetailEvent?.Invoke(null, new StringEventArgs(courseId));
            public void Start() => OnStartRoundEvent?.Invoke(null, null);
            public void UpdateLoadingUi() { }
            public void OnAuthenticationRequired(string title, string message, string actionLogin, string actionCreateAccount) => Detail.SetException(new Exception(message));
            public void OnServerError(string title, string message, string action) => Detail.SetException(new Exception(message));
            public void OnRoundDetail(IMinimalCourseInformation information, IList<TeeDetail> teeDetail) => Detail.SetResult(teeDetail);
            public void OnRoundDetailException(Exception e) => Detail.SetException(e);
            public void ContinueToStartRound() => Started.SetResult(true);
            public void DefineTeams() => TeamsAsked = true;
            public void OnStartRoundException(Exception e) => Started.SetException(e);
        }

        [Fact]
        public async Task RoundIsSetUpWithCourseTeeGolfersAndTeamsAndStarted()
        {
            var cache = new DeviceCache { User = new GuidScoringUser { User = new User { Id = 1, Handicap = 9 } } };
            var backend = new ScoringApiTests.Backend { Answer = @"{""data"":[{""id"":5,""name"":""Ann"",""handicap"":0},{""id"":6,""name"":""Bo"",""handicap"":18},{""id"":7,""name"":""Cy""}],""total"":3}" };
            var courses = new Courses();
            var manager = new RoundSetupManager(DispatchProxy.Create<IAuthenticationService, SignedIn>(), cache,
                new RoundScoringService(cache, ScoringApiTests.Api<CyleRa.CoursePlay.Service.Refit.IScoringRoundApiRefit>(backend)),
                new CourseHoleLookupService(courses, courses, courses), ScoringApiTests.Api<CyleRa.CoursePlay.Service.Refit.IScoringFriendApiRefit>(backend));
            var screens = new Screens();
            manager.RoundDetailPresenter = screens;
            manager.GameDetailPresenter = screens;

            screens.Query("77");
            var tees = await screens.Detail.Task;
            Assert.Equal("Blue", manager.SelectedTeeDetail.Name);
            Assert.Equal(130, tees.Single().SlopeMen);
            Assert.Equal(3, manager.TotalFriendCount);
            Assert.Equal("HCP 9.0", CoursePlayModuleResource.HandicapLabel(manager.CyleRaUser.Handicap));

            foreach (var friend in manager.ScoringFriendService.Friends)
                manager.ScoringFriendService.AddRemoveSelectedGolfer(friend);
            Assert.Equal(ScoringFriendActions.FriendAddedMaximum, manager.ScoringFriendService.AddRemoveSelectedGolfer(new Friend { Id = 8 }));
            manager.FriendsInPlay = manager.ScoringFriendService.SelectedGolfers;
            Assert.False(manager.IsGolferHandicapsDefined());
            manager.RemoveFriendInPlay(manager.FriendsInPlay.Last());
            Assert.True(manager.IsGolferHandicapsDefined());
            manager.AddFriendInPlay(new Friend { Id = 9, Name = "Di", Handicap = 4 });

            manager.SelectedScoring = ScoringTypeEnum.TeamFourball;
            manager.ScoringSettings.IsHandicapScoring = true;
            screens.Start();
            Assert.True(screens.TeamsAsked);
            manager.Team1UserIds = new List<int> { 1, 9 };
            manager.StartingHole = 3;
            screens.Start();
            await screens.Started.Task;

            var round = Assert.IsType<FourballGame>(cache.Round);
            Assert.Equal(3, round.LastHoleNumberViewed);
            Assert.Equal(3, cache.LastHole);
            Assert.Equal(new[] { 1, 9, 5, 6 }, round.RoundPlayers.Select(p => p.Id));
            Assert.Equal(3, round.GetHolePar(2));
            Assert.Equal(10, round.CourseHandicapsPerId[1]); // 9 at slope 130
            var card = (TeamScorecard<TeamScoring>)round.GetScorecard();
            Assert.Equal(new[] { 1, 9 }, card.GameScoring[0].Players.Select(p => p.Id));
            Assert.Equal(40, round.CourseInformation.FeatureCoordinatesByHole[1].GreenCenter.Lat);
        }
    }
}
