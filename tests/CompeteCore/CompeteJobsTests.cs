using System.Linq;
using System.Threading.Tasks;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.CoursePlay.ViewManagers;
using CyleRa.Compete.CoursePlay.ViewModels;
using CyleRa.Compete.Services.DataContainer.Interfaces;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.Services.ScoringEngine.Interfaces;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse;
using CyleRa.Compete.Features.Login.ViewManagers;
using CyleRa.Compete.Features.Login.ViewModels;
using CyleRa.Compete.Features.AccountCreation.ViewManagers;
using CyleRa.Compete.Features.AccountCreation.ViewModels;
using CyleRa.Compete.Services.Common;
using CyleRa.Compete.Util.UI;
using CyleRa.Mobile.GeoData.Service;
using AccountValidationService = Cylera.Mobile.Services.Authentication.ViewModels.AccountValidationService;
using CyleRa.Compete.Services.Subscriptions.Services;
using Cylera.Mobile.Services.Authentication.Models;
using Cylera.Mobile.Services.AuthenticationService;
using Xunit;

namespace Tests.CompeteCore
{
    /// <summary>
    /// The Compete jobs through the app's own view models and services as its loader joins them.
    /// </summary>
    [Collection("CompeteLocator")]
    public class CompeteJobsTests
    {
        [Fact]
        public async Task SignIn_GoesBackSignedIn()
        {
            CompeteHost.Load();
            CompeteHost.AnswerSignIn();
            var auth = Locator.Get<IAuthenticationService>();
            var view = Screen.Of<ICompeteLoginViewManager>(out var screen);
            var viewModel = new CompeteLoginViewModel(view, auth, Locator.Get<INavigationService>(), Locator.Get<PasswordRecoverySettings>());
            viewModel.Initialize();

            viewModel.SignIn(" " + CompeteHost.Email, "secret");

            screen.WaitFor(nameof(ICompeteLoginViewManager.NavigateBack));
            Assert.True(await auth.IsAuthenticated());
            Assert.Contains("secret", CompeteHost.Api.Sent.Last(x => x.Request.RequestUri.AbsolutePath.EndsWith("/authentication-token")).Body);
        }

        [Fact]
        public async Task Subscription_CountsOnlyWhileRunning()
        {
            await CompeteHost.SignIn();
            var path = "/rest/channel/21400/customers/" + CompeteHost.Email + "/product-subscriptions";
            var subscriptions = Locator.Get<ICompeteLanreDorSubscriptionService>();
            string Subscription(int startDays, int endDays, bool expired) =>
                "[{\"StartDate\":\"" + System.DateTime.Now.AddDays(startDays).ToString("s") + "\",\"ExpirationDate\":\"" + System.DateTime.Now.AddDays(endDays).ToString("s") +
                "\",\"IsExpired\":" + (expired ? "true" : "false") + ",\"Product\":{\"ProductIsActive\":true}}]";

            CompeteHost.Api.Replies[path] = Subscription(-30, 30, false);
            Assert.True(await subscriptions.AuthenticatedUserHasLanreDorSubscriptionAsync());

            CompeteHost.Api.Replies[path] = Subscription(-30, -1, false);
            Assert.False(await subscriptions.AuthenticatedUserHasLanreDorSubscriptionAsync());

            CompeteHost.Api.Replies[path] = Subscription(-30, 30, true);
            Assert.False(await subscriptions.AuthenticatedUserHasLanreDorSubscriptionAsync());
        }

        [Fact]
        public async Task SideGames_OfferedPerCategoryForTheChosenCourse()
        {
            await CompeteHost.SignIn();
            var setup = Locator.Get<IRoundSetupService>();
            setup.SelectedGolfCourse = new GolfCourse { CourseId = 77 };
            CompeteHost.Api.Replies["/api/v2/scoring/sideGames/templates"] = "{\"Data\":{\"Items\":[" +
                "{\"SideGameTemplateId\":1,\"Name\":\"Skins\",\"SideGameCategory\":1}," +
                "{\"SideGameTemplateId\":2,\"Name\":\"Stroke\",\"SideGameCategory\":3}," +
                "{\"SideGameTemplateId\":3,\"Name\":\"Nassau\",\"SideGameCategory\":2}],\"Paging\":{}},\"ResultMetadata\":{\"ResponseType\":0}}";
            var view = Screen.Of<ISelectSideGamesViewManager>(out var screen);
            var viewModel = new SelectSideGamesViewModel(view, setup, Locator.Get<IRoundScoringService>(), Locator.Get<ISideGamesService>(), Locator.Get<IDataContainer>());

            viewModel.ViewActivated();

            screen.WaitFor(nameof(ISelectSideGamesViewManager.RefreshSideGameItems));
            Assert.Equal(new[] { "Traditional", "Compete" }, viewModel.SideGameGroups.Select(x => x.Title));
            Assert.Equal("Skins", viewModel.SideGameGroups[0].Items.Single().Name);
            Assert.Contains("golfCourseId=77", CompeteHost.Api.Sent.Last(x => x.Request.RequestUri.AbsolutePath.EndsWith("/templates")).Request.RequestUri.Query);
        }

        [Fact]
        public void CreateAccount_ThreeStepsThenWelcome()
        {
            CompeteHost.Load();
            var api = CompeteHost.Api;
            api.Replies["/rest/lookups/password-policy/regex"] = "[{\"PolicyDescription\":\"At least 8 characters\",\"PolicyRegularExpression\":\".{8,}\"}]";
            api.Replies["/rest/countries"] = "[{\"Code\":\"CA\",\"Name\":\"Canada\"},{\"Code\":\"US\",\"Name\":\"United States\"}]";
            api.Replies["/rest/countries/US/states"] = "[{\"Code\":\"FL\",\"Name\":\"Florida\"}]";
            api.Replies["/rest/customers"] = "";
            CompeteHost.AnswerSignIn();
            var view = Screen.Of<ICreateAccountViewManager>(out var screen);
            var viewModel = new AccountCreationViewModel(view, Locator.Get<ILocationLookupService>(), Locator.Get<INavigationService>(), Locator.Get<AccountValidationService>());
            viewModel.Initialize();
            void Pick(DropDownType type, int item)
            {
                viewModel.Show(type);
                ((System.Collections.Generic.IList<DropDownItem>)screen.WaitFor(nameof(ICreateAccountViewManager.ShowDropDownList))[0])[item].OnClickAction();
            }

            Pick(DropDownType.Gender, 1);
            viewModel.AddAccountUserDataAndNavigate(new NewAccountUserData { FirstName = "Ann", LastName = "Lee", HandicapValue = "12" });
            screen.WaitFor(nameof(ICreateAccountViewManager.NavigateToCredentialScreen));
            viewModel.AddAccountCredentialDataAndNavigate(new NewAccountCredentialsData { EmailAddress = CompeteHost.Email, Password = "secret12", Username = "annlee" });
            screen.WaitFor(nameof(ICreateAccountViewManager.NavigateToAddressScreen));
            Pick(DropDownType.Countries, 0);
            Pick(DropDownType.States, 0);
            viewModel.AddAccountAddressDataAndNavigate(new NewAccountAddressData { PostalCode = "12345" });

            var welcome = (CyleRa.Compete.Alerts.Models.Alert)CompeteHost.Alerts.WaitFor("PresentAlertAsync")[0];
            Assert.Equal("Welcome Ann!", welcome.Title);
            var put = api.Sent.Last(x => x.Request.Method == System.Net.Http.HttpMethod.Put).Body;
            Assert.Contains("\"StateProvinceCode\":\"FL\"", put);
            Assert.Contains("\"Country\":\"US\"", put);
        }
    }
}
