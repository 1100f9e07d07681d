using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Social.Services;
using CyleRa.Social.Media;
using CyleRa.Social.Services;
using CyleRa.Social.ViewModels.Friends;

namespace CyleRa.Business.Helpers.SearchFriend
{
    /// <summary>
    /// The services of the friend list and find-friends screens, from the Locator.
    /// </summary>
    public class FriendsServiceProvider : IFriendsServiceProvider
    {
        public ISocialProfileService SocialProfileService => Locator.Get<ISocialProfileService>();
        public IFriendRequestService FriendRequestService => Locator.Get<IFriendRequestService>();
        public IInvitePlayService InvitePlayService => Locator.Get<IInvitePlayService>();
        public IAuthenticationService AuthenticationService => Locator.Get<IAuthenticationService>();
        public IBitmapPhotoRepository BitmapPhotoRepository => Locator.Get<IBitmapPhotoRepository>();
    }

    /// <summary>
    /// The services of a reservation's friends-status section, from the Locator.
    /// </summary>
    public class FriendsStatusIncludeServiceProvider : IFriendsStatusIncludeServiceProvider
    {
        public IInvitePlayService InvitePlayService => Locator.Get<IInvitePlayService>();
        public IAuthenticationService AuthenticationService => Locator.Get<IAuthenticationService>();
        public IBitmapPhotoRepository BitmapPhotoRepository => Locator.Get<IBitmapPhotoRepository>();
    }
}
