using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CyleRa.Compete.Features.HandicapLinking;
using CyleRa.Compete.Services.HandicapSync.Models;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Services.Graph.Abstractions.V2.Models.GPA.Common;
using CyleRa.Services.Graph.Abstractions.V2.Models.GPA.Golfer;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound;
using Xunit;
using static Tests.CompeteCore.CompeteHost;
using Screen = Tests.CompeteCore.Screen;

namespace Tests.CompeteHandicap
{
    [Collection("CompeteLocator")]
    public class HandicapLinkingTests
    {
        private const string Linked = "{\"Id\":\"a1\",\"GolferId\":\"1234567\",\"AccessStatus\":3}";

        // The link sheet sends the trimmed ID and email; the server mails the golfer, so the
        // sheet turns to the email-check notice.
        [Fact]
        public async Task LinkingAHandicapIndex_SendsIdAndEmail_ThenShowsTheEmailCheck()
        {
            await SignIn();
            Api.Replies["/api/v2/gpa/golfers/1234567/access"] = Ok("null");
            var viewModel = new LinkHandicapInitViewModel(Screen.Of<ILinkHandicapInitViewManager>(out var screen));

            viewModel.LinkYourHandicapIndexButtonClick(" 1234567 ", "ann@golf.test ");

            screen.WaitFor(nameof(ILinkHandicapInitViewManager.ShowConfirmation));
            var sent = Api.Sent.Last(x => x.Request.RequestUri.AbsolutePath == "/api/v2/gpa/golfers/1234567/access").Request;
            Assert.Equal("POST", sent.Method.Method);
            Assert.Equal("?emailAddress=ann%40golf.test", sent.RequestUri.Query);
        }

        // A refused link (here an ID the server does not know) shows its error under the form.
        [Fact]
        public async Task ARefusedLink_ShowsTheErrorOnTheForm()
        {
            await SignIn();
            var viewModel = new LinkHandicapInitViewModel(Screen.Of<ILinkHandicapInitViewManager>(out var screen));

            viewModel.LinkYourHandicapIndexButtonClick("999", "ann@golf.test");

            Assert.False(string.IsNullOrWhiteSpace((string)screen.WaitFor(nameof(ILinkHandicapInitViewManager.ShowError))[0]));
        }

        // The linked home loads the golfer's index and revisions for a linked golfer.
        [Fact]
        public async Task TheLinkedHome_ShowsTheGolfersIndexAndRevisions()
        {
            await SignIn();
            Api.Replies["/social/profiles/by/type/customer/" + CustomerId] = "{\"ProfileId\":42,\"FirstName\":\"Ann\"}";
            Api.Replies["/api/v2/gpa/golfers/access"] = Ok(Linked);
            Api.Replies["/api/v2/gpa/golfers/1234567"] = Ok("{\"FirstName\":\"Ann\",\"LastName\":\"Lee\",\"HandicapIndexDisplay\":\"12.4\",\"LowHandicapIndexDisplay\":\"10.1\"}");
            Api.Replies["/api/v2/gpa/golfers/1234567/handicapHistory"] = Ok("{\"HandicapRevisions\":[{\"Value\":\"12.4\"},{\"Value\":\"12.9\"},{\"Value\":\"+1.2\"}]}");
            var viewModel = new LinkedHandicapHomeViewModel(Screen.Of<ILinkedHandicapHomeViewManager>(out var screen));

            viewModel.Initialize();

            var args = screen.WaitFor(nameof(ILinkedHandicapHomeViewManager.ReloadUI));
            Assert.Equal("1234567", ((AccessGolfer)args[0]).GolferId);
            Assert.Equal("12.4", ((GolferDetail)args[1]).HandicapIndexDisplay);
            Assert.Equal(3, ((HandicapHistory)args[3]).HandicapRevisions.Count);
        }

        // A finished round is shown by nine-hole halves and posted with the picked round type.
        [Fact]
        public async Task PostingAScore_SendsTheRoundWithItsType()
        {
            await SignIn();
            Api.Replies["/api/v2/gpa/golfers/scores/holeByHole"] = Ok("{\"EstimatedHandicapDisplay\":\"12.1\"}");
            var round = new PlayerRoundDetail
            {
                PlayerRoundId = 55,
                PlayerDisplayName = "Ann Lee",
                Holes = Enumerable.Range(1, 18).Select(h => new PlayerRoundHole { HoleNumber = (byte)h, GrossStrokes = (byte)(h <= 9 ? 4 : 5) }).ToList()
            };
            var viewModel = new LinkHandicapPostScoreViewModel(Screen.Of<ILinkHandicapPostScoreViewManager>(out var screen));

            viewModel.Initialize(round);
            var info = (PlayerRoundSubmissionInfo)screen.WaitFor(nameof(ILinkHandicapPostScoreViewManager.UpdateUI))[0];
            Assert.Equal((36, 45, 81), (info.FrontScore, info.BackScore, info.TotalScore));
            Assert.False(viewModel.HasCompetition);

            viewModel.ScoreType = ScoreType.Away;
            viewModel.PostScore();

            screen.WaitFor(nameof(ILinkHandicapPostScoreViewManager.DismissBottomSheet));
            var sent = Api.Sent.Last(x => x.Request.RequestUri.AbsolutePath == "/api/v2/gpa/golfers/scores/holeByHole").Request;
            Assert.Equal("?playerRoundId=55&scoreType=Away", sent.RequestUri.Query);
        }
    }
}
