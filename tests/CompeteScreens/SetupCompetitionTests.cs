using System.Linq;
using System.Threading.Tasks;
using CyleRa.Compete.Alerts.Models;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Device.Services.Interfaces;
using CyleRa.Compete.Features.Competitions.ViewModels;
using CyleRa.Compete.Services.Competitions.Interfaces;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using Cylera.Mobile.Services.AuthenticationService;
using Tests.CompeteCore;
using Xunit;
using static Tests.CompeteCore.CompeteHost;

namespace Tests.CompeteScreens
{
    /// <summary>
    /// Setting up a competition on the one-screen setup, its rows filled as the screen's cards
    /// fill them.
    /// </summary>
    [Collection("CompeteLocator")]
    public class SetupCompetitionTests
    {
        static SetupCompetitionViewModel Open(out Screen screen)
        {
            var setup = Locator.Get<ICompetitionSetupService>();
            setup.ResetCompetitionSetup();
            var viewModel = new SetupCompetitionViewModel(Screen.Of<ISetupCompetitionViewManager>(out screen), setup,
                Locator.Get<IGolfCoursesService>(), Locator.Get<IAuthenticationService>(), Locator.Get<IDeviceLocationManager>());
            viewModel.ViewActivated();
            screen.WaitFor(nameof(ISetupCompetitionViewManager.UpdateUi));
            return viewModel;
        }

        static T Row<T>(SetupCompetitionViewModel viewModel) =>
            viewModel.CompSetupItems.OfType<CompSetupCardGroupItem>().SelectMany(x => x.CompSetupItems).OfType<T>().SingleOrDefault();

        [Fact]
        public async Task A_private_competition_set_up_on_the_cards_is_created_and_opened()
        {
            await SignIn();
            Api.Replies["/api/v2/compete/competitions/createSimple"] = Ok(Competition(9, "Club Night", 0));
            var viewModel = Open(out var screen);
            var name = Row<CompSetupNameItem>(viewModel);
            name.Data = "Club Night";
            name.Click();
            var golfers = Row<CompSetupGolfersItem>(viewModel);
            golfers.Data = 8;
            golfers.Click();
            var rules = Row<CompSetupRulesItem>(viewModel);
            rules.Data = "Best net score wins";
            rules.Click();
            var privacy = Row<CompSetupPrivacyItem>(viewModel);
            privacy.Data = privacy.Options[1];
            privacy.Click();
            screen.WaitFor(nameof(ISetupCompetitionViewManager.UpdateUi));
            Assert.Null(Row<CompSetupInviteItem>(viewModel));

            viewModel.PerformPrimaryAction();

            Assert.Equal(9, screen.WaitFor(nameof(ISetupCompetitionViewManager.ShowCompetitionsDetails))[0]);
            var body = Api.Sent.Last(x => x.Request.RequestUri.AbsolutePath.EndsWith("/createSimple")).Body;
            Assert.Contains("\"Title\":\"Club Night\"", body);
            Assert.Contains("\"Capacity\":8,", body);
            Assert.Contains("\"Notes\":\"Best net score wins\"", body);
            Assert.Matches("\"JoinCode\":\"\\w{4}-\\w{4}\"", body);
        }

        // An entry fee switched on needs an amount: the setup names each missing entry in one
        // alert and sends nothing.
        [Fact]
        public async Task A_setup_missing_entries_is_refused_with_each_one_named()
        {
            await SignIn();
            var viewModel = Open(out var screen);
            Row<CompSetupEntryFeeItem>(viewModel).Click();
            Assert.Equal("Cash", Row<CompSetupPayoutItem>(viewModel).ValueText);
            var sent = Api.Sent.Count;
            Alerts.Clear();

            viewModel.PerformPrimaryAction();

            screen.WaitFor(nameof(ISetupCompetitionViewManager.ActivatePrimaryBtn));
            var alert = (Alert)Alerts.WaitFor("PresentAlertAsync")[0];
            Assert.Equal(new[] { "• Please enter a valid competition title.", "• The number of golfers must be between 2 and 110.",
                "• Please enter a valid entry fee.", "• Please enter the competition rules and information." }, alert.Message.Split('\n'));
            Assert.Equal(sent, Api.Sent.Count);
        }
    }
}
