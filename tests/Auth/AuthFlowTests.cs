using System.Net;
using System.Threading.Tasks;
using CyleRa.Business.Authentication.Services;
using CyleRa.Business.Authentication.ViewModels;
using Cylera.Mobile.Services.Authentication.Models;
using Cylera.Mobile.Services.Authentication.ViewModels;
using CyleRa.Mobile.Services.AuthenticationServiceRefit;
using Tests.SharedServices;
using Xunit;

namespace Tests.Auth
{
    /// <summary>
    /// The sign-in and account rules through the view models, the authentication service, its API
    /// provider and the Refit clients, with the test's own server.
    /// </summary>
    public class AuthFlowTests
    {
        const string Email = "ann@golf.test";
        const string ProfileJson = "{\"CustomerGuid\":\"c-1\",\"EMailAddress\":\"ann@golf.test\",\"UserName\":\"annlee\",\"FirstName\":\"Ann\",\"LastName\":\"Lee\",\"Handicap1\":\"12.5\",\"Gender\":1,\"Address\":{\"Line1\":\"1 Tee St\",\"City\":\"Par\",\"Country\":\"US\",\"StateProvinceCode\":\"FL\",\"PostalCode\":\"12345\"}}";
        const string Token = "POST /rest/customers/ann@golf.test/authentication-token";
        const string Customer = "GET /rest/customers/ann@golf.test";

        [Fact]
        public async Task RefusedSignIn_ShowsTheLoginErrorAndLeavesNoSession()
        {
            var stub = new ApiStub().On(Token, "{}", HttpStatusCode.Unauthorized);
            var service = AuthenticationTests.CreateService(stub);
            var screen = new LoginScreen();
            var viewModel = new LoginViewModel(screen, service);

            viewModel.SignIn(Email, "wrong");

            Assert.Equal("OnAuthenticationError", screen.Next());
            Assert.False(await service.IsAuthenticated());
            Assert.Null(await service.GetUserCredentialsAsync());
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
            var call = stub.Last("POST /rest/customers/ann@golf.test/forgot-password-emails");
            Assert.Contains("channelid=21400", call.Request.RequestUri.Query);
            Assert.Contains("https://app.test/reset", call.Body);
        }

        [Fact]
        public void CourseAppRecoverPassword_RefusedByTheServer_ShowsTheGeneralError()
        {
            var stub = new ApiStub().On("POST /user/authenticate/forgot", "", HttpStatusCode.InternalServerError);
            var screen = new RecoveryScreen();
            var settings = new PasswordRecoverySettings { SuccessText = "Check your inbox", GeneralErrorText = "Try again later" };
            var service = new AuthenticationCourseAppService(stub.Client<IAuthenticationCourseAppApiRefit>());
            var viewModel = new PasswordRecoveryCourseAppViewModel(service, screen, AuthenticationTests.CreateService(stub), settings);

            viewModel.RecoverPassword(Email);

            Assert.Equal("OnError Try again later", screen.Next());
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
