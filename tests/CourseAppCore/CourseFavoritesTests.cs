using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using CyleRa.Business.ViewModels.CourseFavorites;
using CyleRa.iOS.SubNavigation.Favorites;
using Cylera.Mobile.Services.AuthenticationService;
using Refit;
using Xunit;

namespace Tests.CourseAppCore
{
    public class CourseFavoritesTests
    {
        class Backend : HttpMessageHandler
        {
            public List<string> Requests = new List<string>();

            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                Requests.Add(request.Method + " " + request.RequestUri.AbsolutePath);
                return Task.FromResult(new HttpResponseMessage(HttpStatusCode.OK)
                {
                    RequestMessage = request,
                    Content = new StringContent(request.Method == HttpMethod.Get ? "[7]" : "", Encoding.UTF8, "application/json")
                });
            }
        }

        public class Auth : DispatchProxy
        {
            public static bool SignedIn;

            protected override object Invoke(MethodInfo method, object[] args) =>
                method.Name == nameof(IAuthenticationService.IsAuthenticated)
                    ? Task.FromResult(SignedIn)
                    : throw new NotSupportedException(method.Name);
        }

        class CourseScreen : IAddRemoveCourseFavoritePresenter
        {
            public List<string> Shown = new List<string>();
            public SemaphoreSlim Told = new SemaphoreSlim(0);

            void Tell(string what) { lock (Shown) Shown.Add(what); Told.Release(); }
            public void UpdateFavoriteUi(bool isFavorite) => Tell("favorite " + isFavorite);
            public void OnCourseFavoriteNotAuthenticated() => Tell("log in");
            public void ShowCourseFavoriteError(Exception ex, string message) => Tell("error");
        }

        static (CourseFavoritesService, Backend, CourseScreen) Start(bool signedIn)
        {
            Auth.SignedIn = signedIn;
            var backend = new Backend();
            var api = RestService.For<ICyleRaFavoriteFacilityApiRefit>(new HttpClient(backend) { BaseAddress = new Uri("http://localhost") });
            var service = new CourseFavoritesService(api, DispatchProxy.Create<IAuthenticationService, Auth>());
            var screen = new CourseScreen();
            service.SetAddRemovePresenter(screen);
            return (service, backend, screen);
        }

        [Fact]
        public async Task SignedInGolferSeesAFavouriteAndAddsAnother()
        {
            var (service, backend, screen) = Start(signedIn: true);

            service.IsFavoriteCallback(7);
            Assert.True(await screen.Told.WaitAsync(5000));
            service.FavoriteCourse(9);
            Assert.True(await screen.Told.WaitAsync(5000));
            service.IsFavoriteCallback(9);
            Assert.True(await screen.Told.WaitAsync(5000));

            Assert.Equal(new[] { "favorite True", "favorite True", "favorite True" }, screen.Shown);
            Assert.Equal(new[] { "GET /rest/channel/0/customers/favorite-facilities", "PUT /rest/channel/0/customers/favorite-facilities/9" }, backend.Requests);
        }

        [Fact]
        public async Task SignedOutGolferIsAskedToLogInAndNothingIsSent()
        {
            var (service, backend, screen) = Start(signedIn: false);

            service.FavoriteCourse(9);
            Assert.True(await screen.Told.WaitAsync(5000));
            Assert.True(await screen.Told.WaitAsync(5000));

            Assert.Equal(new[] { "log in", "favorite False" }, screen.Shown);
            Assert.Empty(backend.Requests);
        }
    }
}
