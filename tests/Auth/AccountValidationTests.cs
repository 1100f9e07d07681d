using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Cylera.Mobile.Services.Authentication.ViewModels;
using CyleRa.Mobile.Services.AuthenticationServiceRefit;
using Tests.SharedServices;
using Xunit;

namespace Tests.Auth
{
    public class AccountValidationTests
    {
        const string Policies = "[{\"PolicyDescription\":\"At least 8 characters\",\"PolicyRegularExpression\":\".{8,}\"},{\"PolicyDescription\":\"One digit\",\"PolicyRegularExpression\":\"\\\\d\"}]";

        static AccountValidationService Create(ApiStub stub) => new AccountValidationService(AuthenticationTests.CreateService(stub));

        [Fact]
        public async Task Password_NamesEachPolicyItMisses()
        {
            var validation = Create(new ApiStub().On("GET /rest/lookups/password-policy/regex", Policies));

            var (valid, messages) = await validation.IsPasswordValid("short");
            var (strongValid, _) = await validation.IsPasswordValid("longer123");

            Assert.False(valid);
            Assert.Equal(new[] { "At least 8 characters", "One digit" }, messages);
            Assert.True(strongValid);
        }

        [Fact]
        public async Task Username_TakenOrMalformed()
        {
            var stub = new ApiStub().On("GET /rest/customers/user-info", "{}");
            var validation = Create(stub);

            var (taken, takenMessages) = await validation.IsUsernameValid("annlee");
            var (malformed, _) = await validation.IsUsernameValid("ann!");

            Assert.False(taken);
            Assert.Equal(new[] { AuthenticationModuleResource.UsernameInUseError }, takenMessages);
            Assert.False(malformed);
            Assert.Equal(1, stub.Count("GET /rest/customers/user-info"));
        }

        [Fact]
        public void ErrorDetails_ListMessagesThenFields()
        {
            var details = AccountValidationService.GetErrorDetails(new List<string> { "Email address already in use." },
                new List<AccountDataInput> { AccountDataInput.AddressZip, AccountDataInput.UserLastName });

            Assert.Equal("\u2022 Email address already in use.\n\u2022 A valid postal code is required.\n\u2022 A valid last name is required.", details);
            Assert.Equal("\u2022 A valid city is required.", AccountValidationService.GetErrorDetails(new List<string>(), new List<AccountDataInput> { AccountDataInput.City }));
        }

        [Fact]
        public void NetworkError_IsNoFieldError()
        {
            var validation = new AccountValidationApiErrorService(AuthenticationTests.CreateService(new ApiStub()));

            var matched = validation.IsApiError(new HttpRequestException("offline"), out var message, out var fields);

            Assert.False(matched);
            Assert.Equal("offline", message);
            Assert.Empty(fields);
        }

        [Fact]
        public void SignUp_LocationWithoutRequiredState_IsRefused()
        {
            var stub = new ApiStub();
            var screen = new SignUpScreen();
            var viewModel = new AccountCreationViewModel(screen, new AccountValidationApiErrorService(AuthenticationTests.CreateService(stub)), null);

            viewModel.ValidatePersonalInfo("Ann", "Lee", "", false);
            Assert.Equal("OnPersonalValidationFailed", screen.Next());
            Assert.Equal(new[] { AccountDataInput.OverEighteen }, screen.Errors);
            viewModel.ValidateLocationInfo("US", "12345", null, "Par");

            Assert.Equal("OnLocationValidationFailed", screen.Next());
            Assert.Equal(new[] { AccountDataInput.AddressState }, screen.Errors);
            Assert.Equal(0, stub.Count("PUT /rest/customers"));
        }
    }
}
