using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Amazon;
using CyleRa.ActivityFeed.Client;
using CyleRa.ActivityFeed.Client.Refit;
using Cylera.Social.Media.AmazonS3;
using Cylera.Social.Providers.Refit;
using Cylera.Social.Services;
using CyleRa.Mobile.Social.ViewModels.ActivityFeed;
using CyleRa.Mobile.Social.ViewModels.ActivityFeed.DataWrappers;
using CyleRa.Mobile.Social.ViewModels.ActivityFeed.Models;
using Xunit;

namespace Tests.SharedServices
{
    public class ActivityFeedTests
    {
        class Screen : IPersonalActivityFeedViewManager
        {
            public readonly TaskCompletionSource<IList<ActivityFeedItem>> Shown = new TaskCompletionSource<IList<ActivityFeedItem>>();
            public void InvokeActionOnMainThread(Action action) => action();
            public void IsBusy(object sender, bool isBusy) { }
            public void OnError(Exception e) => Shown.TrySetException(e);
            public void OnNotAuthenticated() => Shown.TrySetException(new InvalidOperationException("not signed in"));
            public void OnActivityFeedUpdated(IList<ActivityFeedItem> items, CollectionChange collectionChange) => Shown.TrySetResult(items);
            public void OnActivityFeedEmpty() => Shown.TrySetResult(new List<ActivityFeedItem>());
            public void OnOpenDestination(string destinationUrl) { }
        }

        class Bucket : IAmazonS3Config
        {
            public RegionEndpoint RegionEndpoint => RegionEndpoint.USEast1;
            public string AccessKeyId => "key";
            public string SecretAccessKey => "secret";
            public string BucketName => "photos";
            public string DirectoryName => "avatars";
            public string AmazonS3BaseDomain => null;
            public string AmazonS3UrlScheme => null;
        }

        class SignedIn : IGnUserProfileProvider
        {
            public Task<string> GetGnUserIdAsync() => Task.FromResult("c-1");
        }

        [Fact]
        public async Task FeedPage_ShowsAFriendRequestFromTheOtherGolfer()
        {
            var stub = new ApiStub()
                .On("POST /rest/customers/ann@golf.test/authentication-token", "\"tok\"")
                .On("GET /rest/customers/ann@golf.test", "{\"EMailAddress\":\"ann@golf.test\",\"Address\":{}}")
                .On("GET /social/profiles/by/type/customer/c-1", "{\"ProfileId\":42}")
                .On("GET /User/42/feed", "{\"IsSuccessful\":true,\"Activities\":[{\"Id\":\"a1\",\"Action\":4,\"Time\":\"2024-05-01T10:00:00\","
                    + "\"Object\":{\"Id\":\"9\",\"type\":7},"
                    + "\"Metadata\":{\"FriendRequestMetadata\":{\"Subject\":{\"Id\":7,\"FirstName\":\"jane\",\"LastName\":\"doe\"},\"Target\":{\"Id\":42,\"FirstName\":\"Ann\"}}}}]}");
            var auth = AuthenticationTests.CreateService(stub);
            await auth.AuthenticateUserAsync("ann@golf.test", "secret");
            var profiles = new SocialProfileService(new SocialUserProfileApiProvider(stub.Client<ISocialUserProfileApiProviderRefit>()), new SignedIn());
            var feed = new ActivityFeedService(new ActivityFeedServiceApiProvider(stub.Client<IActivityFeedServiceRefit>()));
            var screen = new Screen();
            var viewModel = new PersonalActivityFeedViewModel(screen, auth, profiles, feed, new AmazonS3PhotoRepository(new Bucket()), itemsPerPage: 5);

            viewModel.GetActivityFeed();
            var items = await screen.Shown.Task.WaitAsync(TimeSpan.FromSeconds(5));

            var item = Assert.IsType<FriendRequestActivityItem>(items.Single());
            Assert.Equal(ActivityRequestType.FromThem, item.RequestType);
            Assert.Equal("Jane Doe sent you a friend request.", item.BodyText);
            Assert.False(viewModel.HasMoreItemsToLoad);
            Assert.Contains("limit=5", stub.Last("GET /User/42/feed").Request.RequestUri.Query);
        }
    }
}
