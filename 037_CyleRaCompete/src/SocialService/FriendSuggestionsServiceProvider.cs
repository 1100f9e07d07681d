using System;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Social.Services;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Social.Media;
using CyleRa.Social.ViewModels.FriendSuggestions;

namespace CyleRa.Compete.SocialService
{
    /// <summary>
    /// The services the friend suggestions screen works with, as the app registers them.
    /// </summary>
    public class FriendSuggestionsServiceProvider : IFriendSuggestionsServiceProvider
    {
        /// <summary>
        /// Takes the services the app has registered.
        /// </summary>
        public FriendSuggestionsServiceProvider() : this(Locator.Get<IFriendRequestService>(), Locator.Get<IAuthenticationService>(), Locator.Get<IBitmapPhotoRepository>(), Locator.Get<ISocialSearchFriendService>())
        {
        }

        public FriendSuggestionsServiceProvider(IFriendRequestService friendRequestService, IAuthenticationService authenticationService, IBitmapPhotoRepository bitmapPhotoRepository, ISocialSearchFriendService socialSearchFriendService)
        {
            FriendRequestService = friendRequestService ?? throw new ArgumentNullException(nameof(friendRequestService));
            AuthenticationService = authenticationService ?? throw new ArgumentNullException(nameof(authenticationService));
            BitmapPhotoRepository = bitmapPhotoRepository ?? throw new ArgumentNullException(nameof(bitmapPhotoRepository));
            SocialSearchFriendService = socialSearchFriendService ?? throw new ArgumentNullException(nameof(socialSearchFriendService));
        }

        public IFriendRequestService FriendRequestService { get; }

        public IAuthenticationService AuthenticationService { get; }

        public IBitmapPhotoRepository BitmapPhotoRepository { get; }

        public ISocialSearchFriendService SocialSearchFriendService { get; }
    }
}
