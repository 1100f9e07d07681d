using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Reactive.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using CyleRa.Business;
using CyleRa.Business.Features;
using CyleRa.Business.Services.CyleRaApi;
using CyleRa.Business.Services.ProfileScreen;
using CyleRa.Droid;
using CyleRa.Droid.Setup;
using CyleRa.Droid.Social.ProfileScreen;
using CyleRa.Social.Services;
using Cylera.Mobile.Services.Authentication.Models;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Social.Providers.Refit;
using Cylera.Social.Services;
using Host;
using Moq;
using Refit;
using Xunit;

namespace Tests.CourseAppRewards
{
    /// <summary>
    /// A signed-in golfer's friend list, from the social API, and a friend's public profile.
    /// </summary>
    [Collection("CompeteLocator")]
    public class FriendsScreenTests
    {
        internal class Backend : HttpMessageHandler
        {
            public readonly Dictionary<string, string> Answers = new Dictionary<string, string>();

            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                var path = Uri.UnescapeDataString(request.RequestUri.AbsolutePath);
                return Task.FromResult(Answers.TryGetValue(path, out var json)
                    ? new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(json, Encoding.UTF8, "application/json") }
                    : new HttpResponseMessage(HttpStatusCode.NotFound) { Content = new StringContent("{}") });
            }
        }

        internal static Mock<IAuthenticationService> SignedIn()
        {
            var auth = new Mock<IAuthenticationService>();
            auth.Setup(a => a.IsAuthenticated()).ReturnsAsync(true);
            auth.Setup(a => a.GetUserProfileAsync(It.IsAny<bool>())).ReturnsAsync(new UserProfile { EmailAddress = "pat@golf.test", FirstName = "Pat", Guid = "c-1" });
            return auth;
        }

        /// <summary>
        /// The course app on its main screen.
        /// </summary>
        internal static MainActivity StartApp()
        {
            var data = Path.Combine(Path.GetTempPath(), "cylera-host-tests", Guid.NewGuid().ToString("N"));
            Akavache.BlobCache.Secure.InvalidateAll().Wait();
            AppHost.Start("course", AppHost.FindRoot(), data);
            ActivityThread.Stop();
            AppHost.Start("course", AppHost.FindRoot(), data);
            return Assert.IsType<MainActivity>(ActivityThread.CurrentActivity);
        }

        [Fact]
        public void ASignedInGolferSeesTheirFriendsAndOpensAFriendsProfile()
        {
            try
            {
                var main = StartApp();
                var backend = new Backend();
                backend.Answers["/social/profiles/by/type/customer/c-1"] = "{\"ProfileId\":7,\"FirstName\":\"Pat\",\"LastName\":\"Lee\"}";
                backend.Answers["/social/profiles/7/friends"] = "{\"Page\":1,\"TotalPages\":1,\"TotalRecords\":1,\"Items\":[{\"ProfileId\":8,\"FirstName\":\"Dee\",\"LastName\":\"Moss\",\"Name\":\"Dee Moss\"}]}";
                backend.Answers["/social/profiles/8/friends"] = backend.Answers["/social/profiles/7/friends"];
                backend.Answers["/social/profiles/8"] = "{\"ProfileId\":8,\"FirstName\":\"Dee\",\"LastName\":\"Moss\",\"Name\":\"Dee Moss\",\"FriendCount\":3}";
                // The social services as the loader joins them, over the test's backend.
                var http = new HttpClient(backend) { BaseAddress = new Uri("https://api.teetimes.example") };
                var profiles = new SocialUserProfileApiProvider(RestService.For<ISocialUserProfileApiProviderRefit>(http, CyleRaApiBuilder.GetRefitSettings()));
                var auth = SignedIn().Object;
                var social = new SocialProfileService(profiles, new GnUserProfileProvider(auth));
                Locator.RegisterInstance(auth);
                Locator.RegisterInstance<ISocialProfileService>(social);
                Locator.RegisterInstance<IFriendRequestService>(new FriendRequestService(
                    new SocialFriendshipApiProvider(RestService.For<ISocialFriendshipApiProviderRefit>(http, CyleRaApiBuilder.GetRefitSettings())), profiles, social));

                main.ShowFeature(GnFeatureType.FriendsList);
                ActivityThread.RunUntilIdle();

                Assert.Contains("TextView #nameProfile \"Dee Moss\"", ActivityThread.DumpScreen());
                // The friend's row (the tee-times tab below holds rows of the same id).
                var list = (Android.Views.View)ActivityThread.FindView("nameProfile");
                while (list.FindViewById(CyleRa.Droid.Resource.Id.selectable) == null) list = (Android.Views.View)list.Parent;
                list.FindViewById(CyleRa.Droid.Resource.Id.selectable).PerformClick();
                ActivityThread.RunUntilIdle();
                var profile = ActivityThread.DumpScreen();

                Assert.IsType<PublicProfileActivity>(ActivityThread.CurrentActivity);
                Assert.Contains("TextView #nameLabel \"Dee Moss\"", profile);
                Assert.Contains("TextView #friendCountLabel \"3\"", profile);
                // The friend's friends show over the profile, which shows again on back.
                AppHost.Execute("tap friendCountLabel");
                ActivityThread.RunUntilIdle();
                Assert.Contains("TextView #nameLabel \"Dee Moss\"", AppHost.Execute("back"));
            }
            finally
            {
                ActivityThread.Stop();
            }
        }
    }
}
