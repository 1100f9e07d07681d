using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CyleRa.Compete.Features.CoursePlay.ViewModels.GamesChallenges;
using CyleRa.Compete.Services.CoursePlay.Models;
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition.LeaderBoard;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.Challenges;
using Tests.CompeteCore;
using Xunit;

namespace Tests.CoursePlayScreens
{
    [Collection("CompeteLocator")]
    public class PendingResultsTests
    {
        static IndividualLeaderBoardEntryBase Entry(string name, int gross, decimal net) =>
            new IndividualLeaderBoardEntryBase { DisplayName = name, GivenName = name, GrossTotalStrokes = gross, NetTotalStrokes = net };

        static PendingResultsViewModel Open(ChallengeStatus secondStage, out Screen screen)
        {
            var games = new GamesChallenges
            {
                SideGames = new List<GameChallenge>
                {
                    new GameChallenge
                    {
                        Name = "Skins",
                        GameStages = new List<GameStage>
                        {
                            new GameStage { Name = "Skins", Description = "Front", ChallengeStatus = ChallengeStatus.Completed, LeaderBoardEntries = new List<IndividualLeaderBoardEntryBase> { Entry("Ann", 80, 74), Entry("Bob", 39, 36) } },
                            new GameStage { Name = "Skins", Description = "Overall", ChallengeStatus = secondStage, LeaderBoardEntries = new List<IndividualLeaderBoardEntryBase> { Entry("Bob", 78, 71) } }
                        }
                    }
                }
            };
            var viewModel = new PendingResultsViewModel(Task.FromResult(games), Screen.Of<IPendingResultsViewManager>(out screen));
            viewModel.Initialize();
            screen.WaitFor(nameof(IPendingResultsViewManager.UpdateUI));
            return viewModel;
        }

        // A golfer's card ranks by net total (the round's: its stage over the most holes) and holds
        // a row per stage played, named as the stage; while a challenge on
        // one of the golfer's stages is open the results are pending and no podium is shown, and
        // the side games carry no earnings, so none are shown.
        [Fact]
        public void Results_stay_pending_until_every_challenge_is_settled()
        {
            Assert.Null(CompeteHost.Load());

            var pending = Open(ChallengeStatus.Open, out _);
            Assert.Equal(new[] { "Bob", "Ann" }, pending.PlayerCards.Select(x => x.Name));
            Assert.Equal(new[] { "Front", "Overall" }, pending.PlayerCards[0].ChallengeResults.Single().StageResults.Select(x => x.StageName));
            Assert.Equal((78, 71m), (pending.PlayerCards[0].GrossStrokes, pending.PlayerCards[0].NetStrokes));
            Assert.False(pending.PlayerCards[0].IsFinalized);
            Assert.True(pending.PlayerCards[1].IsFinalized);
            Assert.True(pending.IsPending);
            Assert.False(pending.ShowPodiumView);

            var settled = Open(ChallengeStatus.Completed, out _);
            Assert.False(settled.IsPending);
            Assert.True(settled.ShowPodiumView);
            Assert.All(settled.PlayerCards, x => Assert.Equal(string.Empty, x.EarningsLabelText));
        }
    }
}
