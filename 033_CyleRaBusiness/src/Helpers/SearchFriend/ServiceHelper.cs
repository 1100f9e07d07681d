using Cylera.Social.Model;
using Cylera.Social.Services;
using CyleRa.Social.Services;

namespace CyleRa.Business.Helpers.SearchFriend
{
    /// <summary>
    /// Builds the friend search and friend request services over the social providers already
    /// registered in the Locator.
    /// </summary>
    public static class ServiceHelper
    {
        public static ISocialSearchFriendService CreateSocialFindFriendService()
        {
            return new SocialSearchFriendService(
                Locator.Get<IGnUserProfileProvider>(),
                Locator.Get<ISocialUserProfileApiProvider>(),
                Locator.Get<ISocialFriendshipApiProvider>(),
                Locator.Get<ISocialProfileService>());
        }

        public static IFriendRequestService CreateSocialFriendRequestService()
        {
            return new FriendRequestService(
                Locator.Get<ISocialFriendshipApiProvider>(),
                Locator.Get<ISocialUserProfileApiProvider>(),
                Locator.Get<ISocialProfileService>());
        }
    }
}
