using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.CoursePlay.ViewManagers;
using CyleRa.Compete.CoursePlay.ViewModels;
using CyleRa.Compete.Features.CoursePlay.ViewModels;
using CyleRa.Compete.Features.CoursePlay.ViewModels.RoundSetup.NewRoundFlow;
using CyleRa.Compete.Services.AppSettings.Model;
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Compete.Services.DataContainer.Interfaces;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.Services.ScoringEngine.Interfaces;
using CyleRa.Compete.Services.ScoringEngine.Models;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfOuting;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.SideGame;
using Tests.CompeteCore;
using Xunit;
using static Tests.CompeteCore.CompeteHost;

namespace Tests.CompeteOuting
{
    /// <summary>
    /// A golf outing's round: joining it from its invite, changing its games, moving a golfer to
    /// another tee group.
    /// </summary>
    [Collection("CompeteLocator")]
    public class GolfOutingTests
    {
        const string Round31 = "{\"PlayerRoundId\":31,\"GolfCourseId\":77,\"GolfCourse\":{\"CourseId\":77,\"CourseName\":\"Pines\"},\"PlayerCustomerId\":\"" + CustomerId +
            "\",\"MarkerName\":\"Blue\",\"HandicapPercentage\":100,\"PlayerRawHandicap\":8.5,\"SharedScorecardId\":44}";

        static async Task<IRoundScoringService> AnswerOutingRound()
        {
            await SignIn();
            var scoring = Locator.Get<IRoundScoringService>();
            if (await scoring.IsScoringRound()) await scoring.EndPlayerRound(false);
            Api.Replies["/api/v2/scoring/golfOutings/5/rounds/9"] = Ok("{\"GolfOutingRoundId\":9,\"HandicapPercentage\":100,\"CreatedBy\":{\"FirstName\":\"Bob\",\"LastName\":\"Ray\"}," +
                "\"GolfCourseSummary\":{\"CourseName\":\"Pines\"},\"PlayerRounds\":[{\"PlayerRoundId\":30},"+ Round31 + "]}");
            Api.Replies["/api/v2/scoring/playerRounds/31"] = Ok(Round31);
            Api.Replies["/api/v2/scoring/sharedScorecards/44"] = Ok("{\"SharedScorecardId\":44,\"SideGameIds\":[],\"PlayerRounds\":[" + Round31 + "]}");
            Api.Replies["/api/v2/scoring/golfCourses/77/holeFeatures"] = Ok("[]");
            return scoring;
        }

        [Fact]
        public async Task QuickRoundJoin_JoinsTheInviteesRoundOfTheOuting()
        {
            var scoring = await AnswerOutingRound();
            var view = Screen.Of<IQuickRoundJoinViewManager>(out var screen);
            screen.Answers["get_OutingID"] = 5;
            screen.Answers["get_OutingRoundID"] = 9;
            screen.Answers["get_InviteeID"] = new Guid(CustomerId);
            var viewModel = new QuickRoundJoinViewModel(view);

            viewModel.Initialize();
            screen.WaitFor(nameof(IQuickRoundJoinViewManager.LoadItems));
            Assert.Equal("Join Bob Ray's round", viewModel.RoundInfo);
            Assert.Equal(31, viewModel.PlayerRound.PlayerRoundId);
            Assert.True(viewModel.IsHandicapScoring);

            viewModel.PerformPrimaryAction();

            Assert.Equal(RoundStartingView.ScoreView, screen.WaitFor(nameof(IQuickRoundJoinViewManager.ContinueToActiveRoundView))[0]);
            Assert.Equal(9, (await scoring.GetRoundGame()).GolfOutingRound.GolfOutingRoundId);
            Assert.Contains("\"PlayerHandicap\":8.5", Api.Sent.Last(x => x.Request.Method.Method == "PATCH" && x.Request.RequestUri.AbsolutePath == "/api/v2/scoring/playerRounds/31").Body);
            Api.Replies["/api/v2/scoring/golfOutings/5/invites/accept"] = "{\"ResultMetadata\":{\"ResponseType\":0}}";
            await Locator.Get<IGolfOutingsService>().AcceptOutingInvite(5);
            Assert.Contains(Api.Sent, x => x.Request.Method.Method == "PATCH" && x.Request.RequestUri.AbsolutePath == "/api/v2/scoring/golfOutings/5/invites/accept");

            // On the joined outing round's golfers page a golfer opens the change-group screen.
            await Locator.Get<IRoundGameManager>().LoadRoundDataIfNeededAsync(false);
            var golfers = Screen.Of<IManageRoundGolfersViewManager>(out var golfersScreen);
            new ManageRoundGolfersViewModel(golfers).Initialize();
            var items = (IList<ViewItem>)golfersScreen.WaitFor(nameof(IManageRoundGolfersViewManager.UpdateUi))[0];
            ((SetupManageGolfersItem)items[0]).GolferItems[0].Click();
            var golfer = (RoundGolferItem)golfersScreen.WaitFor(nameof(IManageRoundGolfersViewManager.OpenChangeGroup))[3];
            Assert.Equal(31, golfer.PlayerRound.PlayerRoundId);
            // Moved to group 2 (the scorecard is refreshed at most every 3 seconds), the golfer is listed there once the round is refreshed.
            Api.Replies["/api/v2/scoring/playerRounds/31/teeGroup"] = "{\"ResultMetadata\":{\"ResponseType\":0}}";
            Api.Replies["/api/v2/scoring/sharedScorecards/44"] = Ok("{\"SharedScorecardId\":44,\"PlayerRounds\":[" + Round31.Replace("\"SharedScorecardId\"", "\"TeeGroupId\":2,\"SharedScorecardId\"") + "]}");
            await Task.Delay(3100);
            golfersScreen.Clear();
            new RoundUpdateGolferViewModel(Screen.Of<IRoundUpdateGolferViewManager>(out _), Locator.Get<IRoundGameManager>(), scoring)
                .ChangeGroupGroupClicked(new GolfOutingRoundTeeGroup { TeeGroupId = 2 }, golfer, new List<GolfOutingRoundTeeGroup>());
            items = (IList<ViewItem>)golfersScreen.WaitFor(nameof(IManageRoundGolfersViewManager.UpdateUi))[0];
            Assert.Equal((byte)2, ((SetupManageGolfersItem)items[0]).GolferItems.Cast<RoundGolferItem>().Single().PlayerRound.TeeGroupId);
            await scoring.EndPlayerRound(false);
        }

        [Fact]
        public async Task QuickRoundJoin_DeclineDeclinesTheOutingInviteAndGoesToPlay()
        {
            await AnswerOutingRound();
            Api.Replies["/api/v2/invite/received/type/CompeteGolfOuting/5/decline"] = "{\"ResultMetadata\":{\"ResponseType\":0}}";
            Api.Replies["/api/v2/invite/received/type/3/5/decline"] = "{\"ResultMetadata\":{\"ResponseType\":0}}";
            var view = Screen.Of<IQuickRoundJoinViewManager>(out var screen);
            screen.Answers["get_OutingID"] = 5;
            var viewModel = new QuickRoundJoinViewModel(view);

            viewModel.PerformSecondaryAction();

            screen.WaitFor(nameof(IQuickRoundJoinViewManager.CloseView));
            screen.WaitFor(nameof(IQuickRoundJoinViewManager.NavigateToPlayTab));
            Assert.Contains(Api.Sent, x => x.Request.RequestUri.AbsolutePath.EndsWith("/5/decline"));
        }

        [Fact]
        public async Task QuickRoundJoin_ADoubleTapOnDeclineDeclinesOnce()
        {
            await AnswerOutingRound();
            Api.Replies["/api/v2/invite/received/type/CompeteGolfOuting/5/decline"] = "{\"ResultMetadata\":{\"ResponseType\":0}}";
            var view = Screen.Of<IQuickRoundJoinViewManager>(out var screen);
            screen.Answers["get_OutingID"] = 5;
            var viewModel = new QuickRoundJoinViewModel(view);
            var declines = Api.Sent.Count(x => x.Request.RequestUri.AbsolutePath.EndsWith("/5/decline"));

            viewModel.PerformSecondaryAction();
            viewModel.PerformSecondaryAction();

            screen.WaitFor(nameof(IQuickRoundJoinViewManager.NavigateToPlayTab));
            await Task.Delay(300);
            Assert.Equal(declines + 1, Api.Sent.Count(x => x.Request.RequestUri.AbsolutePath.EndsWith("/5/decline")));
        }

        [Fact]
        public async Task ModifyRound_AddsTheChosenGameToTheRoundAndTheSummaryShowsIt()
        {
            var scoring = await AnswerOutingRound();
            await scoring.ResumePlayerRound(31);
            Api.Replies["/api/v2/scoring/sideGames/templates"] = Ok("{\"Items\":[{\"SideGameTemplateId\":1,\"Name\":\"Skins\",\"SideGameCategory\":1," +
                "\"SideGameTemplateVariants\":[{\"SideGameTemplateVariantId\":12,\"SideGameTemplateId\":1}]}],\"Paging\":{}}");
            Api.Replies["/api/v2/scoring/sideGames"] = Ok("{\"CasualPlaySideGameId\":501,\"SharedScorecardId\":44,\"SideGameTemplateVariantId\":12,\"Stages\":[{\"StageOrder\":1},{\"StageOrder\":2}]}");
            Api.Replies["/api/v2/scoring/sideGameChallenges/create/casualPlaySideGame"] = Ok("{\"ChallengeId\":90,\"Stakes\":[{\"ChallengeStakeId\":1,\"BuyInAmount\":5}]}");
            Api.Replies["/api/v2/scoring/sideGameChallenges/90/buyIn"] = "{\"ResultMetadata\":{\"ResponseType\":0}}";
            // The game was given a challenge of 10 on its detail screen.
            Locator.Get<IRoundSetupService>().SideGameChallenges = new List<ChallengeConfigurationBase> { new RoundChallengeConfiguration { SideGameTemplateVariantId = 12, ChallengeAmount = 10 } };
            var view = Screen.Of<ISelectSideGamesViewManager>(out var screen);
            var viewModel = new SelectSideGamesViewModel(view, Locator.Get<IRoundSetupService>(), scoring, Locator.Get<ISideGamesService>(), Locator.Get<IDataContainer>(),
                77, true, null, Locator.Get<ISideGameChallengesService>());

            viewModel.ViewActivated();
            // The list is shown and the saved choices loaded in one step on the UI thread.
            screen.WaitFor(nameof(ISelectSideGamesViewManager.RefreshSelectedSideGameItems));
            viewModel.SideGameGroups[0].Items[0].Variants[0].Click();
            Assert.Single(viewModel.SelectedSideGameItems);
            Assert.Equal(44, (await scoring.GetRoundGame())?.PlayerRound?.SharedScorecardId);
            viewModel.PerformPrimaryAction();

            screen.WaitFor(nameof(ISelectSideGamesViewManager.ReturnToRound));
            Assert.Contains("\"SharedScorecardId\":44", Api.Sent.Last(x => x.Request.RequestUri.AbsolutePath == "/api/v2/scoring/sideGames").Body);
            Assert.Contains("golfCourseId=77", Api.Sent.Last(x => x.Request.RequestUri.AbsolutePath.EndsWith("/templates")).Request.RequestUri.Query);
            // Its challenge stakes the amount split over the game's two stages, and the golfer buys in.
            var challenge = Api.Sent.Last(x => x.Request.RequestUri.AbsolutePath.EndsWith("/create/casualPlaySideGame")).Body;
            Assert.Contains("\"SideGameId\":501", challenge);
            Assert.Equal(2, challenge.Split("\"BuyInAmount\":5").Length - 1);
            Assert.Contains(Api.Sent, x => x.Request.RequestUri.AbsolutePath.EndsWith("/sideGameChallenges/90/buyIn"));
            Locator.Get<IRoundSetupService>().SideGameChallenges = null;
            var summary = Screen.Of<IRoundSummarySetupViewManager>(out var summaryScreen);
            new RoundSummarySetupViewModel(summary).Initialize();
            var sideGames = (IList<CasualPlaySideGameDetail>)summaryScreen.WaitFor(nameof(IRoundSummarySetupViewManager.UpdateUi))[0];
            Assert.Equal(12, sideGames.Single().SideGameTemplateVariantId);
            await scoring.EndPlayerRound(false);
        }

        [Fact]
        public async Task ChangeGroup_MovesTheGolferToANewGroup()
        {
            await SignIn();
            Api.Replies["/api/v2/scoring/playerRounds/31/teeGroup"] = "{\"ResultMetadata\":{\"ResponseType\":0}}";
            var golfer = new RoundGolferItem { PlayerRound = new PlayerRoundDetail { PlayerRoundId = 31, TeeGroupId = 1 } };
            var view = Screen.Of<IRoundUpdateGolferViewManager>(out var screen);
            screen.Answers["get_GolferItem"] = golfer;
            var viewModel = new RoundUpdateGolferViewModel(view, Locator.Get<IRoundGameManager>(), Locator.Get<IRoundScoringService>());
            var groups = new List<GolfOutingRoundTeeGroup> { new GolfOutingRoundTeeGroup { TeeGroupId = 1, Players = new List<GolfOutingRoundPlayer> { new GolfOutingRoundPlayer(), new GolfOutingRoundPlayer() } } };

            var newGroup = viewModel.GetGroupWithIndex(groups, 1);
            Assert.True(viewModel.GetChangeGroupGroupData(groups[0], golfer, groups).CurrentGroup);
            Assert.Equal("Group 2", viewModel.GetChangeGroupGroupData(newGroup, golfer, groups).GroupName);
            viewModel.ChangeGroupGroupClicked(newGroup, golfer, groups);

            screen.WaitFor(nameof(IRoundUpdateGolferViewManager.CloseView));
            Assert.Contains("\"TeeGroupId\":2", Api.Sent.Last(x => x.Request.RequestUri.AbsolutePath == "/api/v2/scoring/playerRounds/31/teeGroup").Body);
        }
    }
}
