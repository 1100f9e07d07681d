using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Akavache;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.CoursePlay.ViewManagers;
using CyleRa.Compete.CoursePlay.ViewModels;
using CyleRa.Compete.Device.Services.DataTypes;
using CyleRa.Compete.Device.Services.Managers;
using CyleRa.Compete.Device.Services.Interfaces;
using CyleRa.Compete.Features.CoursePlay.Models;
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.Services.ScoringEngine.Interfaces;
using CyleRa.Social.Media;
using CyleRa.Social.Services;
using Cylera.Mobile.Services.AuthenticationService;
using Xunit;
using static Tests.CompeteCore.CompeteHost;
using Screen = Tests.CompeteCore.Screen;

namespace Tests.CompeteScreens
{
    [Collection("CompeteLocator")]
    public class PlayHomeTests
    {
        // Play home with no round in progress: the create card offers round setup first and a
        // competition second, and round setup goes on to the setup screen.
        [Fact]
        public async Task PlayHome_WithoutARound_OffersRoundSetupThenCompetition()
        {
            await SignIn();
            var scoring = Locator.Get<IRoundScoringService>();
            if (await scoring.IsScoringRound()) await scoring.EndPlayerRound(false);
            Locator.Get<IRoundSetupService>().ResetRoundSetup();
            Api.Replies["/social/profiles/by/type/customer/" + CustomerId] = "{\"ProfileId\":42,\"FirstName\":\"Ann\"}";
            var view = Screen.Of<ICoursePlayLandingViewManager>(out var screen);
            var viewModel = new CoursePlayLandingViewModel(view, Locator.Get<IAuthenticationService>(), Locator.Get<IBitmapPhotoRepository>(),
                Locator.Get<ISocialProfileService>(), Locator.Get<IDeviceLocationManager>(), Locator.Get<ICompeteRoundScoringService>(),
                Locator.Get<ICompeteRoundSetupService>(), Locator.Get<IGolfCoursesService>(), Locator.Get<IBlobCache>());

            viewModel.ViewActivated();

            var items = (List<ViewItem>)screen.WaitFor(nameof(ICoursePlayLandingViewManager.UpdateUi))[0];
            var create = Assert.IsType<CreateGameViewItem>(items[0]);
            Assert.Equal(new[] { "Round setup", "Competition" }, create.GameTypeList.Cast<GameTypeViewItem>().Select(x => x.Title));
            create.GameTypeList[0].Click();
            screen.WaitFor(nameof(ICoursePlayLandingViewManager.ContinueToSetupRoundView));
        }

        // Play home's nearest course asks the location service for authorization; a platform that
        // answers before the request returns (the permission broadcast on the main looper) still
        // completes it.
        [Fact]
        public async Task AnAuthorizationAnsweredBeforeTheRequestReturnsCompletesIt()
        {
            Assert.Equal(AuthorizationStatus.Authorized, await new AnsweringAtOnce().RequestAuthorization());
        }

        class AnsweringAtOnce : BaseDeviceServiceManager
        {
            public override bool IsAvailable => true;
            public override AuthorizationType PreferredAuthorization => AuthorizationType.Default;
            public override AuthorizationStatus AuthorizationStatus => AuthorizationStatus.Undetermined;
            protected override void RequestServiceAuthorization(AuthorizationType authorizationType) => CompleteAuthorizationRequest(AuthorizationStatus.Authorized);
        }
    }
}
