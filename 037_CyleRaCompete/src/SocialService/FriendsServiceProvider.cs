using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Social.Services;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Social.Media;
using CyleRa.Social.ViewModels.Friends;

namespace CyleRa.Compete.SocialService
{
    /// <summary>
    /// The services the friends list works with, as the app registers them.
    /// </summary>
    public class FriendsServiceProvider : IFriendsServiceProvider
    {
        public CyleRa.Social.Services.ISocialProfileService SocialProfileService => Locator.Get<CyleRa.Social.Services.ISocialProfileService>();

        public IFriendRequestService FriendRequestService => Locator.Get<IFriendRequestService>();

        public IInvitePlayService InvitePlayService => Locator.Get<IInvitePlayService>();

        public IAuthenticationService AuthenticationService => Locator.Get<IAuthenticationService>();

        public IBitmapPhotoRepository BitmapPhotoRepository => Locator.Get<IBitmapPhotoRepository>();
    }
}
