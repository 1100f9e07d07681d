using System;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using CyleRa.Business;
using CyleRa.Business.Services.CyleraAPI;
using CyleRa.Business.Services.CyleRaApi;
using CyleRa.Mobile.Services.AuthenticationServiceRefit;
using Cylera.Mobile.Services.Authentication.Models;
using Cylera.Mobile.Services.AuthenticationService;
using Moq;
using Refit;
using Xunit;

namespace Tests.Auth
{
    /// <summary>
    /// The course app's token handler during sign-in: the credentials are kept and the user is not
    /// yet known to be signed in when the profile is fetched, which must carry the customer token.
    /// </summary>
    [Collection("CompeteLocator")]
    public class CourseAppTokenTests
    {
        sealed class Server : HttpMessageHandler
        {
            public string Token;

            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                Token = request.Headers.TryGetValues("CustomerToken", out var values) ? string.Join(",", values) : null;
                return Task.FromResult(new HttpResponseMessage(Token == null ? HttpStatusCode.Unauthorized : HttpStatusCode.OK)
                    { Content = new StringContent("{\"EMailAddress\":\"pat@golf.test\",\"Address\":{}}") });
            }
        }

        [Fact]
        public async Task TheProfileFetchedWhileSigningInCarriesTheCustomerToken()
        {
            var auth = new Mock<IAuthenticationService>();
            auth.Setup(a => a.IsAuthenticated()).ReturnsAsync(false);
            auth.Setup(a => a.GetUserCredentialsAsync()).ReturnsAsync(new AuthenticationCredentials("pat@golf.test", "secret12"));
            auth.Setup(a => a.GetUserApiTokenAsync(It.IsAny<int>())).ReturnsAsync(new ApiToken { Value = "t-1" });
            Locator.RegisterInstance(auth.Object);
            var server = new Server();
            var api = RestService.For<ICyleRaAuthenticationApiRefit>(new HttpClient(new GnTokenMessageHandler(server)) { BaseAddress = new Uri("https://api.booking.example") },
                CyleRaApiBuilder.GetRefitSettings());

            var profile = await api.GetCustomerAsync("pat@golf.test");

            Assert.Equal("t-1", server.Token);
            Assert.Equal("pat@golf.test", profile.EMailAddress);
        }
    }
}
