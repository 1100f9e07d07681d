using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using CyleRa.CoursePlay.Service.Account.Service;
using CyleRa.CoursePlay.Service.Refit;
using CyleRa.CoursePlay.Service.Refit.Account;
using Cylera.Mobile.Services.AuthenticationService;
using Xunit;

namespace Tests.CoursePlay
{
    public class ScoringAccountTests
    {
        class Backend : HttpMessageHandler
        {
            public List<string> Requests = new List<string>();
            bool created;

            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                Requests.Add(request.Method + " " + request.RequestUri.AbsolutePath);
                if (request.Method == HttpMethod.Post)
                    created = true;
                var found = request.Method == HttpMethod.Get && created;
                return Task.FromResult(new HttpResponseMessage(request.Method == HttpMethod.Get && !created ? HttpStatusCode.NotFound : HttpStatusCode.OK)
                {
                    RequestMessage = request,
                    Content = new StringContent(found ? @"{""id"":42,""cyleRaUserId"":""guid-1"",""handicap"":9}" : "", Encoding.UTF8, "application/json")
                });
            }
        }

        public class SignedIn : DispatchProxy
        {
            protected override object Invoke(MethodInfo method, object[] args) =>
                method.Name == nameof(IAuthenticationService.GetUserProfileAsync)
                    ? Task.FromResult(new Cylera.Mobile.Services.Authentication.Models.UserProfile { Guid = "guid-1", Handicap = 9 })
                    : throw new NotSupportedException(method.Name);
        }

        [Fact]
        public async Task FirstScoringVisitCreatesTheScoringAccountAndKeepsIt()
        {
            var backend = new Backend();
            var cache = new DeviceCache();
            var service = new GpsAccountService(new UserAccountGpsApiProvider(ScoringApiTests.Api<IUserAccountGpsServiceRefit>(backend)),
                DispatchProxy.Create<IAuthenticationService, SignedIn>()) { Cache = cache };

            var user = await service.GetScoringUserAsync();
            Assert.Equal(42, user.Id);
            Assert.Equal(new[] { "GET /v1.1/users/guid-1", "POST /v1.1/users/", "GET /v1.1/users/guid-1" }, backend.Requests);
            Assert.Equal("guid-1", cache.User.Guid);

            Assert.Equal(42, (await service.GetScoringUserAsync()).Id);
            Assert.Equal(3, backend.Requests.Count);
        }
    }
}
