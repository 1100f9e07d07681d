using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.CoursePlay.ViewManagers;
using CyleRa.Compete.CoursePlay.ViewModels;
using CyleRa.Compete.Features.CoursePlay.ViewModels;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.Services.ScoringEngine.Interfaces;
using CyleRa.Compete.Services.ScoringEngine.Models;
using CyleRa.Services.Graph.Abstractions.V2.Contracts.Scoring;
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.SideGame;
using Cylera.Mobile.Services.AuthenticationService;
using Xunit;
using static Tests.CompeteCore.CompeteHost;

namespace Tests.CompeteCore
{
    /// <summary>
    /// A casual round from start to the saved scorecard.
    /// </summary>
    [Collection("CompeteLocator")]
    public class RoundJobsTests
    {
        /// <summary>Signs in and sets up a new round on course 77 (no hole features), ending any round still running.</summary>
        static async Task<(IRoundSetupService, IRoundScoringService)> NewRound(byte holes)
        {
            await SignIn();
            var setup = Locator.Get<IRoundSetupService>();
            var scoring = Locator.Get<IRoundScoringService>();
            if (await scoring.IsScoringRound()) await scoring.EndPlayerRound(false);
            setup.ResetRoundSetup();
            setup.SelectedGolfCourse = new GolfCourse { CourseId = 77, NumberOfHoles = holes };
            setup.SelectedMarker = new TeeMarker { Name = "Blue" };
            Api.Replies["/api/v2/scoring/golfCourses/77/holeFeatures"] = Ok("[]");
            return (setup, scoring);
        }

        [Fact]
        public async Task Round_StartsScoresAHoleAndIsFinalized()
        {
            var (setup, scoring) = await NewRound(18);
            setup.HandicapPercentage = 100;
            string Round(int strokes) => Ok("{\"PlayerRoundId\":31,\"GolfCourseId\":77,\"NumberOfHoles\":18,\"Holes\":[{\"HoleNumber\":1,\"GrossStrokes\":" + strokes + ",\"Status\":2}]}");
            Api.Replies["/api/v2/scoring/playerRounds"] = Round(0);
            Api.Replies["/api/v2/scoring/playerRounds/31/holes"] = Round(5);
            Api.Replies["/api/v2/scoring/playerRounds/31/finalize"] = Round(5);

            var golfers = Screen.Of<IManageRoundGolfersViewManager>(out var golfersScreen);
            new ManageRoundGolfersViewModel(golfers).Initialize();
            golfersScreen.WaitFor(nameof(IManageRoundGolfersViewManager.UpdateUi));

            await scoring.StartPlayerRound(setup);
            Assert.True(await scoring.IsScoringRound());
            // The golfers page shown as the round starts (Ready to play) lists the golfer once the round game is loaded.
            Assert.IsType<SetupManageGolfersItem>(((IList<ViewItem>)golfersScreen.WaitFor(nameof(IManageRoundGolfersViewManager.UpdateUi))[0])[0]);
            // A tee saved in Modify Round: the round game still holds the rounds that the golfers page reloads as the tee page closes.
            var game = await scoring.GetRoundGame();
            Api.Replies["/api/v2/scoring/playerRounds/31"] = Round(0);
            await scoring.UpdatePlayerRound(new UpdatePlayerRound { PlayerRoundId = 31, Request = new EditPlayerRoundRequest { TeeMarker = "White" } });
            Assert.Equal(31, game.PlayerRounds?.PlayerRound.PlayerRoundId);
            await scoring.UpdateRoundScore(new HoleScoreRequests { [31] = new SetHoleScoreRequest { HoleScores = new List<SetPlayerRoundHole> { new SetPlayerRoundHole { HoleNumber = 1, GrossStrokes = 5 } } } });
            var saved = await scoring.EndPlayerRound(true);

            Assert.False(await scoring.IsScoringRound());
            Assert.Equal(5, saved.PlayerRound.Holes.Single().GrossStrokes);
            Assert.Contains("\"TeeMarker\":\"Blue\"", Api.Sent.Last(x => x.Request.RequestUri.AbsolutePath == "/api/v2/scoring/playerRounds" && x.Body != null).Body);
            Assert.Contains("\"GrossStrokes\":5", Api.Sent.Last(x => x.Request.RequestUri.AbsolutePath.EndsWith("/31/holes")).Body);
        }

        [Fact]
        public async Task NineHoleRound_SavedPartlyScoredKeepsItsScores()
        {
            var (setup, scoring) = await NewRound(9);
            string Round(int status) => Ok("{\"PlayerRoundId\":34,\"GolfCourseId\":77,\"NumberOfHoles\":9,\"Holes\":[{\"HoleNumber\":1,\"GrossStrokes\":5,\"Status\":" + status + "}]}");
            Api.Replies["/api/v2/scoring/playerRounds"] = Round(1);
            Api.Replies["/api/v2/scoring/playerRounds/34/holes"] = Round(2);
            Api.Replies["/api/v2/scoring/playerRounds/34/finalize"] = Round(2);

            await scoring.StartPlayerRound(setup);
            await scoring.UpdateRoundScore(new HoleScoreRequests { [34] = new SetHoleScoreRequest { HoleScores = new List<SetPlayerRoundHole> { new SetPlayerRoundHole { HoleNumber = 1, GrossStrokes = 5 } } } });
            await scoring.EndPlayerRound(true);

            // The nine holes of a nine-hole course are the out nine: there is no in nine whose scores would stand.
            Assert.DoesNotContain(Api.Sent, x => x.Request.RequestUri.AbsolutePath.EndsWith("/34/holes/resetScore"));
        }

        [Fact]
        public async Task PastScorecardAccept_AFailedAcceptIsShownAndTheScreenStaysOpen()
        {
            await SignIn();
            Alerts.Clear();
            // The accept route is not answered: the server refuses it.
            var viewModel = new PastScoresGamesViewModel(Screen.Of<IPastScoresGamesViewManager>(out var screen), Locator.Get<IPlayerRoundsService>(),
                new CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound.PlayerRoundDetail { PlayerRoundId = 37 });

            viewModel.AcceptScorecardAsync();

            Alerts.WaitFor("PresentAlertAsync");
            Assert.DoesNotContain(screen.Calls, x => x.Name == nameof(IPastScoresGamesViewManager.CloseScoresGamesView));
        }

        [Fact]
        public async Task Round_AloneStillCreatesTheChosenSideGame()
        {
            var (setup, scoring) = await NewRound(18);
            // No golfers were added on the golfers page, so the list is empty.
            setup.GuestGolfers = new List<CustomerBase>();
            setup.SideGameTemplates = new List<SideGameTemplateVariantSummary> { new SideGameTemplateVariantSummary { SideGameTemplateVariantId = 12 } };
            Api.Replies["/api/v2/scoring/playerRounds"] = Ok("{\"PlayerRoundId\":33,\"GolfCourseId\":77,\"NumberOfHoles\":18,\"SharedScorecardId\":33}");
            Api.Replies["/api/v2/scoring/sideGames"] = Ok("{\"CasualPlaySideGameId\":501,\"SharedScorecardId\":33,\"SideGameTemplateVariantId\":12,\"Stages\":[]}");

            await scoring.StartPlayerRound(setup);
            await scoring.EndPlayerRound(false);

            Assert.Contains("\"SharedScorecardId\":33", Api.Sent.Last(x => x.Request.RequestUri.AbsolutePath == "/api/v2/scoring/sideGames").Body);
        }
    }
}
