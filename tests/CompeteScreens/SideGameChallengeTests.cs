using System.Collections.Generic;
using System.Linq;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.Features.CoursePlay.ViewModels.RoundSetup.NewRoundFlow;
using CyleRa.Compete.Services.DataContainer.Interfaces;
using CyleRa.Compete.Services.ScoringEngine.Interfaces;
using CyleRa.Compete.Services.ScoringEngine.Models;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.SideGame;
using Tests.CompeteCore;
using Xunit;

namespace Tests.CompeteScreens
{
    [Collection("CompeteLocator")]
    public class SideGameChallengeTests
    {
        static SideGameDetailChallengeViewModel Open(IDataContainer container)
        {
            var viewModel = new SideGameDetailChallengeViewModel(Screen.Of<ISideGameDetailChallengeViewManager>(out _), container);
            viewModel.Initialize();
            return viewModel;
        }

        // The round start splits a round challenge's amount evenly over the game's stages, so the
        // amount kept is the per-stage amount times the stages; reopening shows the per-stage
        // amount again, and playing for nothing drops the challenge.
        [Fact]
        public void A_side_game_challenge_is_kept_as_its_stake_on_every_stage()
        {
            Assert.Null(CompeteHost.Load());
            var setup = Locator.Get<IRoundSetupService>();
            var container = Locator.Get<IDataContainer>();
            var variant = new SideGameTemplateVariantItem
            {
                Data = new SideGameTemplateVariantSummary
                {
                    SideGameTemplateVariantId = 7,
                    StageNames = new Dictionary<int, string> { [1] = "Front", [2] = "Back", [3] = "Overall" }
                }
            };
            container.Put(new SideGameTemplateItem { Variants = new List<SideGameTemplateVariantItem> { variant } });

            var detail = Open(container);
            detail.UpdateChallengeAmount(5);
            Assert.Equal(15, detail.TotalChallengeAmountValue);
            detail.AddSideGameAndChallenge();

            var kept = Assert.IsType<RoundChallengeConfiguration>(Assert.Single(setup.SideGameChallenges));
            Assert.Equal(7, kept.SideGameTemplateVariantId);
            Assert.Equal(15m, kept.ChallengeAmount);

            var again = Open(container);
            Assert.Equal(5, again.ChallengeAmountValue);
            again.UpdateChallengeAmount(0);
            again.AddSideGameAndChallenge();
            Assert.Empty(setup.SideGameChallenges.OfType<RoundChallengeConfiguration>().Where(x => x.SideGameTemplateVariantId == 7));
        }
    }
}
