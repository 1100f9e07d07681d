using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Social.Services;
using CyleRa.Social.Media;
using CyleRa.Social.ViewModels.FriendSuggestions;
using CyleRa.Social.ViewModels.SearchFriend;

namespace CyleRa.Business.Helpers.SearchFriend
{
    /// <summary>
    /// The services of the member search tab, from the Locator.
    /// </summary>
    public class SearchGnFriendServiceProvider : ISearchGnFriendServiceProvider
    {
        public ISocialSearchFriendService SocialSearchFriendService => Locator.Get<ISocialSearchFriendService>();
        public IFriendRequestService FriendRequestService => Locator.Get<IFriendRequestService>();
        public IBitmapPhotoRepository BitmapPhotoRepository => Locator.Get<IBitmapPhotoRepository>();
    }

    /// <summary>
    /// The services of the friend suggestions panel, from the Locator.
    /// </summary>
    public class FriendSuggestionsServiceProvider : IFriendSuggestionsServiceProvider
    {
        public IFriendRequestService FriendRequestService => Locator.Get<IFriendRequestService>();
        public IAuthenticationService AuthenticationService => Locator.Get<IAuthenticationService>();
        public IBitmapPhotoRepository BitmapPhotoRepository => Locator.Get<IBitmapPhotoRepository>();
        public ISocialSearchFriendService SocialSearchFriendService => Locator.Get<ISocialSearchFriendService>();
    }
}
