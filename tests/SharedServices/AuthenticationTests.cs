using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using Akavache;
using Cylera.Mobile.Services.Authentication.Models;
using Cylera.Mobile.Services.Authentication.ViewModels;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Mobile.Services.Common.Providers;
using CyleRa.Mobile.Services.AuthenticationServiceRefit;
using Xunit;

namespace Tests.SharedServices
{
    public class AuthenticationTests
    {
        const string Email = "ann@golf.test";
        const string ProfileJson = "{\"CustomerGuid\":\"c-1\",\"EMailAddress\":\"ann@golf.test\",\"UserName\":\"ann\",\"FirstName\":\"Ann\",\"LastName\":\"Lee\",\"Handicap1\":\"12.5\",\"Address\":{\"Line1\":\"1 Tee St\",\"City\":\"Par\",\"Country\":\"US\",\"PostalCode\":\"12345\"}}";

        class Channel : IChannelIdProvider, ICyleRaEmailOptInAccessTokenProvider
        {
            public string ChannelId => "21400";
            public string AccessToken => "opt-in";
        }

        public static AuthenticationService CreateService(ApiStub stub, InMemoryBlobCache cache = null)
        {
            var api = new AuthenticationApiProvider(stub.Client<ICyleRaAuthenticationApiRefit>(), new Channel(),
                stub.Client<ICyleRaEmailOptInApiRefit>(), new Channel());
            return new AuthenticationService(new AuthenticationCacheProvider(cache ?? new InMemoryBlobCache()), api);
        }

        [Fact]
        public async Task LogIn_KeepsTheTokenAndProfile()
        {
            var stub = new ApiStub()
                .On("POST /rest/customers/ann@golf.test/authentication-token", "\"tok-1\"")
                .On("GET /rest/customers/ann@golf.test", ProfileJson);
            var service = CreateService(stub);
            UserProfile signedIn = null;
            service.AuthenticationSuccess += (s, e) => signedIn = e.UserProfile;

            await service.AuthenticateUserAsync(Email, "secret");

            Assert.Equal("Ann", signedIn?.FirstName);
            Assert.Equal(12.5f, signedIn.Handicap);
            Assert.True(await service.IsAuthenticated());
            Assert.Equal("tok-1", (await service.GetUserTokenAsync(needValidation: false)).Value);
            Assert.Equal(1, stub.Count("POST /rest/customers/ann@golf.test/authentication-token"));
            var tokenCall = stub.Last("POST /rest/customers/ann@golf.test/authentication-token");
            Assert.Contains("timeout=30", tokenCall.Request.RequestUri.Query);
            Assert.Contains("secret", tokenCall.Body);
            Assert.Equal("ann@golf.test", (await service.GetUserCredentialsAsync()).Username);
        }

        [Fact]
        public async Task CreateAccount_SignsTheNewCustomerIn()
        {
            var stub = new ApiStub()
                .On("PUT /rest/customers", "")
                .On("POST /rest/customers/ann@golf.test/authentication-token", "\"tok-2\"")
                .On("GET /rest/customers/ann@golf.test", ProfileJson);
            var service = CreateService(stub);
            UserProfile created = null;
            service.UserCreationSuccess += (s, e) => created = e.UserProfile;

            await service.CreateUserAsync(Email, "secret", new UserProfile { Username = "ann", FirstName = "Ann", LastName = "Lee", Handicap = 12.5f });

            Assert.Equal("c-1", created?.Guid);
            var put = stub.Last("PUT /rest/customers");
            Assert.Contains("channelid=21400", put.Request.RequestUri.Query);
            Assert.Contains("\"EMailAddress\":\"ann@golf.test\"", put.Body);
            Assert.Contains("\"Handicap1\":\"12.5\"", put.Body);
        }

        [Fact]
        public async Task RefusedAccount_NamesTheFieldFromTheFault()
        {
            var stub = new ApiStub().On("PUT /rest/customers", "{\"ErrorCode\":110,\"Message\":\"Invalid First Name\"}", HttpStatusCode.BadRequest);
            var service = CreateService(stub);
            Exception error = null;
            service.UserCreationFail += (s, e) => error = e.Exception;

            await service.CreateUserAsync(Email, "secret", new UserProfile { Username = "ann" });
            var matched = new AccountValidationApiErrorService(service).IsApiError(error, out var message, out IList<AccountDataInput> fields);

            Assert.True(matched);
            Assert.Equal("Invalid First Name", message);
            Assert.Equal(new[] { AccountDataInput.FirstName }, fields);
        }
    }
}
