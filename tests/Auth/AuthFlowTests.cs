using System.Net;
using System.Threading.Tasks;
using Cylera.Mobile.Services.Authentication.Models;
using Cylera.Mobile.Services.Authentication.ViewModels;
using CyleRa.Mobile.Services.AuthenticationServiceRefit;
using Tests.SharedServices;
using Xunit;

namespace Tests.Auth
{
    /// <summary>
    /// The sign-in and account jobs through the view models, the authentication service, its API
    /// provider and the Refit clients, with the test's own server.
    /// </summary>
    public class AuthFlowTests
    {
        const string Email = "ann@golf.test";
        const string ProfileJson = "{\"CustomerGuid\":\"c-1\",\"EMailAddress\":\"ann@golf.test\",\"UserName\":\"annlee\",\"FirstName\":\"Ann\",\"LastName\":\"Lee\",\"Handicap1\":\"12.5\",\"Gender\":1,\"Address\":{\"Line1\":\"1 Tee St\",\"City\":\"Par\",\"Country\":\"US\",\"StateProvinceCode\":\"FL\",\"PostalCode\":\"12345\"}}";
        const string Token = "POST /rest/customers/ann@golf.test/authentication-token";
        const string Customer = "GET /rest/customers/ann@golf.test";

        [Fact]
        public void SignIn_TellsTheScreen()
        {
            var stub = new ApiStub().On(Token, "\"tok-1\"").On(Customer, ProfileJson);
            var screen = new LoginScreen();
            var viewModel = new LoginViewModel(screen, AuthenticationTests.CreateService(stub));

            viewModel.SignIn("ann@golf.test ", "secret");

            Assert.Equal("OnAuthenticationSuccess", screen.Next());
            Assert.Contains("secret", stub.Last(Token).Body);
        }

        [Fact]
        public void RefusedSignIn_ShowsTheLoginError()
        {
            var stub = new ApiStub().On(Token, "{}", HttpStatusCode.Unauthorized);
            var screen = new LoginScreen();
            var viewModel = new LoginViewModel(screen, AuthenticationTests.CreateService(stub));

            viewModel.SignIn(Email, "wrong");

            Assert.Equal("OnAuthenticationError", screen.Next());
        }

        [Fact]
        public void CreateAccount_ThreeStepsMakeTheAccountAndSignIn()
        {
            var stub = new ApiStub()
                .On("GET /rest/lookups/password-policy/regex", "[{\"PolicyDescription\":\"At least 8 characters\",\"PolicyRegularExpression\":\".{8,}\"}]")
                .On("PUT /rest/customers", "")
                .On(Token, "\"tok-2\"")
                .On(Customer, ProfileJson);
            var service = AuthenticationTests.CreateService(stub);
            var screen = new SignUpScreen();
            var viewModel = new AccountCreationViewModel(screen, new AccountValidationApiErrorService(service), new CustomerOptInSettings());

            viewModel.ValidateAccountInfo(Email, "secret12", "annlee");
            Assert.Equal("ShowPersonalInfoForm", screen.Next());
            viewModel.ValidatePersonalInfo("Ann", "Lee", "", true);
            Assert.Equal("ShowLocationInfoForm", screen.Next());
            viewModel.ValidateLocationInfo("US", "12345", "FL", "Par");

            Assert.Equal("OnUserCreationSuccess", screen.Next());
            var put = stub.Last("PUT /rest/customers").Body;
            Assert.Contains("\"UserName\":\"annlee\"", put);
            Assert.Contains("\"StateProvinceCode\":\"FL\"", put);
            Assert.Equal("Ann", viewModel.FirstName);
        }

        [Fact]
        public void RecoverPassword_ConfirmsTheEmailWasSent()
        {
            var stub = new ApiStub().On("POST /rest/customers/ann@golf.test/forgot-password-emails", "");
            var screen = new RecoveryScreen();
            var settings = new PasswordRecoverySettings { ResetPasswordUrl = "https://app.test/reset", SuccessText = "Check your inbox" };
            var viewModel = new PasswordRecoveryViewModel(screen, AuthenticationTests.CreateService(stub), settings);

            viewModel.RecoverPassword(Email);

            Assert.Equal("OnSuccess Check your inbox", screen.Next());
            Assert.Contains("https://app.test/reset", stub.Last("POST /rest/customers/ann@golf.test/forgot-password-emails").Body);
        }

        [Fact]
        public async Task EditAccount_SavesTheChangedName()
        {
            var stub = new ApiStub().On(Token, "\"tok-1\"").On(Customer, ProfileJson).On("POST /rest/customers/ann@golf.test", "");
            var service = AuthenticationTests.CreateService(stub);
            await service.AuthenticateUserAsync(Email, "secret");
            var screen = new AccountScreen();
            var viewModel = new AccountEditViewModel(screen, new AccountValidationApiErrorService(service));

            viewModel.Initialize();
            Assert.Equal("OnUserProfileReceived Ann", screen.Next());
            Assert.Equal("OnInitialized", screen.Next());
            viewModel.UserProfile.FirstName = "Anna";
            viewModel.UpdateUserProfile();

            Assert.Equal("OnUserProfileUpdateSuccess", screen.Next());
            Assert.Contains("\"FirstName\":\"Anna\"", stub.Last("POST /rest/customers/ann@golf.test").Body);
        }
    }
}
