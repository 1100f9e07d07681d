using Cylera.Social.Services;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Social.Media;
using CyleRa.Social.ViewModels.SearchFriend;

namespace CyleRa.Compete.SocialService
{
    /// <summary>
    /// The services the friend search screen works with, as the app registers them.
    /// </summary>
    public class SearchGnFriendServiceProvider : ISearchGnFriendServiceProvider
    {
        public ISocialSearchFriendService SocialSearchFriendService => Locator.Get<ISocialSearchFriendService>();

        public IFriendRequestService FriendRequestService => Locator.Get<IFriendRequestService>();

        public IBitmapPhotoRepository BitmapPhotoRepository => Locator.Get<IBitmapPhotoRepository>();
    }
}
