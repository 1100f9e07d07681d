using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Cylera.Social.Model;
using Cylera.Social.Providers.Refit;
using Cylera.Social.Services;
using CyleRa.Social.ViewModels.FriendSuggestions;
using Cylera.Mobile.Services.AuthenticationService;
using Moq;
using Xunit;

namespace Tests.SharedServices
{
    public class SocialTests
    {
        const string MyProfile = "{\"ProfileId\":42,\"FirstName\":\"Ann\",\"LastName\":\"Lee\"}";

        class SignedIn : IGnUserProfileProvider
        {
            public string CustomerId = "c-1";
            public Task<string> GetGnUserIdAsync() => Task.FromResult(CustomerId);
        }

        static SocialProfileService ProfileService(ApiStub stub, SignedIn user = null)
            => new SocialProfileService(new SocialUserProfileApiProvider(stub.Client<ISocialUserProfileApiProviderRefit>()), user ?? new SignedIn());

        static async Task<T> Next<T>(Action<EventHandler<T>> subscribe, Action start)
        {
            var answer = new TaskCompletionSource<T>();
            subscribe((s, e) => answer.TrySetResult(e));
            start();
            return await answer.Task.WaitAsync(TimeSpan.FromSeconds(5));
        }

        [Fact]
        public async Task FriendSearch_FindsGolfersForTheSignedInCustomer()
        {
            var stub = new ApiStub()
                .On("GET /social/profiles/by/type/customer/c-1", MyProfile)
                .On("GET /social/profiles/search", "[{\"ProfileId\":7,\"FirstName\":\"Jane\",\"Relationship\":{\"Type\":0}}]");
            var search = new SocialSearchFriendService(new SignedIn(), new SocialUserProfileApiProvider(stub.Client<ISocialUserProfileApiProviderRefit>()),
                new SocialFriendshipApiProvider(stub.Client<ISocialFriendshipApiProviderRefit>()), ProfileService(stub));
            search.InvalidateCache();

            var result = await Next<SearchQueryResultResponseEventArgs>(h => search.SearchQueryResultResponse += h, () => search.SearchGnFriends("jane", 1, 10));

            Assert.Equal("jane", result.Query);
            Assert.Equal(42, result.CustomerSocialProfileId);
            Assert.Equal("Jane", result.Items.Single().FirstName);
            var query = stub.Last("GET /social/profiles/search").Request.RequestUri.Query;
            Assert.Contains("search-text=jane", query);
            Assert.Contains("profileReference=c-1", query);

            search.UpdateCachedProfileRelationshipStatus(7, ProfileRelationshipType.FriendRequestSent);
            var cached = await Next<SearchQueryResultResponseEventArgs>(h => search.SearchQueryResultResponse += h, () => search.SearchGnFriends("jane", 1, 10));
            Assert.Equal(ProfileRelationshipType.FriendRequestSent, cached.Items.Single().Relationship.Type);
            Assert.Equal(1, stub.Count("GET /social/profiles/search"));
        }

        [Fact]
        public async Task FriendSearchWhoseProfileLookupFails_AnswersWithNoResults()
        {
            var stub = new ApiStub().On("GET /social/profiles/by/type/customer/c-1", "", HttpStatusCode.InternalServerError);
            var search = new SocialSearchFriendService(new SignedIn(), new SocialUserProfileApiProvider(stub.Client<ISocialUserProfileApiProviderRefit>()),
                new SocialFriendshipApiProvider(stub.Client<ISocialFriendshipApiProviderRefit>()), ProfileService(stub));
            search.InvalidateCache();

            var result = await Next<SearchQueryResultResponseEventArgs>(h => search.SearchQueryResultResponse += h, () => search.SearchGnFriends("jane", 1, 10));

            Assert.Equal("jane", result.Query);
            Assert.Null(result.Items);
        }

        [Fact]
        public async Task AcceptFriendRequest_ReportsItAndTheNewPendingCount()
        {
            var stub = new ApiStub()
                .On("GET /social/profiles/by/type/customer/c-1", MyProfile)
                .On("POST /social/friend-requests/5/accept", "")
                .On("GET /social/profiles/42/friend-requests", "{\"Page\":1,\"TotalRecords\":2,\"Items\":[]}");
            var service = new FriendRequestService(new SocialFriendshipApiProvider(stub.Client<ISocialFriendshipApiProviderRefit>()),
                new SocialUserProfileApiProvider(stub.Client<ISocialUserProfileApiProviderRefit>()), ProfileService(stub));
            FriendRequest answered = null;
            var count = -1;
            service.FriendRequestResponse += (s, e) => answered = e;
            service.CountRefreshed += (s, e) => count = e;

            await service.AcceptFriendRequestAsync(5);

            Assert.Equal(FriendRequestStatus.Accepted, answered.Status);
            Assert.Equal(2, count);
            Assert.Contains("type=SentTo", stub.Last("GET /social/profiles/42/friend-requests").Request.RequestUri.Query);
        }

        [Fact]
        public async Task FriendRequestsWhileSignedOut_AskForSignIn()
        {
            var stub = new ApiStub();
            var service = new FriendRequestService(new SocialFriendshipApiProvider(stub.Client<ISocialFriendshipApiProviderRefit>()),
                new SocialUserProfileApiProvider(stub.Client<ISocialUserProfileApiProviderRefit>()), ProfileService(stub, new SignedIn { CustomerId = null }));

            await Next<EventArgs>(h => service.UserNotAuthenticatedError += (s, e) => h(s, e), () => service.LoadFriendSuggestions(1, 10));

            Assert.Empty(stub.Requests);
        }

        [Fact]
        public async Task FriendSuggestionsWhileSignedOut_AskTheScreenForSignIn()
        {
            var stub = new ApiStub();
            var service = new FriendRequestService(new SocialFriendshipApiProvider(stub.Client<ISocialFriendshipApiProviderRefit>()),
                new SocialUserProfileApiProvider(stub.Client<ISocialUserProfileApiProviderRefit>()), ProfileService(stub, new SignedIn { CustomerId = null }));
            var services = new Mock<IFriendSuggestionsServiceProvider>();
            services.Setup(p => p.FriendRequestService).Returns(service);
            services.Setup(p => p.AuthenticationService).Returns(Mock.Of<IAuthenticationService>());
            var askedToSignIn = new TaskCompletionSource<bool>();
            var screen = new Mock<IFriendSuggestionsViewManager>();
            screen.Setup(s => s.InvokeActionOnMainThread(It.IsAny<Action>())).Callback<Action>(a => a());
            screen.Setup(s => s.OnUserNotAuthenticatedError()).Callback(() => askedToSignIn.TrySetResult(true));
            var suggestions = new FriendSuggestionsViewModel(screen.Object, services.Object);
            suggestions.Initialize();

            suggestions.LoadFriendSuggestions();

            Assert.True(await askedToSignIn.Task.WaitAsync(TimeSpan.FromSeconds(5)));
            screen.Verify(s => s.OnError(It.IsAny<object>(), It.IsAny<string>()), Times.Never);
        }

        [Fact]
        public async Task PrivacySettings_AreReadAndSaved()
        {
            var stub = new ApiStub()
                .On("GET /social/profiles/42/privacy-settings", "[{\"Id\":1,\"Value\":3}]")
                .On("PUT /social/profiles/42/privacy-settings", "");
            var provider = new SocialPrivacySettingsApiProvider(stub.Client<ISocialPrivacySettingsApiProviderRefit>());

            var settings = await provider.GetPrivacySettingsForProfileAsync(42);
            var saved = await provider.UpdatePrivacySettingsForProfileAsync(42, new List<ProfilePrivacySettingForUpdate> { new ProfilePrivacySettingForUpdate { SettingId = 1, SettingDataValueId = 4 } });

            Assert.Equal(3, settings.Result.Single().Value);
            Assert.True(saved.Success);
            Assert.Contains("\"SettingDataValueId\":4", stub.Last("PUT /social/profiles/42/privacy-settings").Body);
        }
    }
}
