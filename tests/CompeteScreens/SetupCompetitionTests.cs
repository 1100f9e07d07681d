using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Device.Services.Interfaces;
using CyleRa.Compete.Features.Competitions.ViewModels;
using CyleRa.Compete.Services.Competitions.Interfaces;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using Cylera.Mobile.Services.AuthenticationService;
using Tests.CompeteCompetitions;
using Tests.CompeteCore;
using Xunit;
using static Tests.CompeteCore.CompeteHost;
using static Tests.CompeteNav.AccountCreationTests;

namespace Tests.CompeteScreens
{
    /// <summary>
    /// Setting up a competition on the one-screen setup, its rows filled as the screen's cards
    /// fill them, and the setup opened from the Play home.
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
            Assert.Contains("\"Rules\":\"Best net score wins\"", body);
            Assert.Matches("\"JoinCode\":\"\\w{4}-\\w{4}\"", body);
        }

        // Opened from the Play home's competition card: an entry fee switched on (paid in cash)
        // needs an amount; the setup names each missing entry in one alert and sends nothing.
        [Fact]
        public void A_setup_from_the_play_home_missing_entries_is_refused_with_each_one_named()
        {
            CompetitionJoinTests.StartSignedIn(() =>
            {
                Await("tap bottomNavigationItem 3", "cardViewComp");
                Assert.StartsWith("CyleRa.Compete.Droid.Features.Competitions.Create.SetupCompetitionActivity", Await("tap cardViewComp", "SetupCompetitionActivity"));
                Assert.Contains("TextView #DetailLabel \"Cash\"", Await("tap entryFeeSwitch", "\"Cash\""));
                bool Created(HttpRequestMessage x) => x.RequestUri.AbsolutePath.EndsWith("/createSimple");
                var created = Api.Sent.Count(x => Created(x.Request));

                Assert.Contains("#messageDescriptionTextView \"• Please enter a valid competition title.\\n• The number of golfers must be between 2 and 110.\\n" +
                    "• Please enter a valid entry fee.\\n• Please enter the competition rules and information.\"", Await("tap action_btn", "dialog"));
                Assert.Equal(created, Api.Sent.Count(x => Created(x.Request)));
            });
        }
    }
}
