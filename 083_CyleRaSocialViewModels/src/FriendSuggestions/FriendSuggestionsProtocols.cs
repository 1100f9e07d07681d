using CyleRa.Social.Media;
using CyleRa.Social.ViewModels.Base;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Social.Model;
using Cylera.Social.Services;
using System.Collections.Generic;
using CyleRa.Social.ViewModels.SearchFriend;

namespace CyleRa.Social.ViewModels.FriendSuggestions
{
    /// <summary>
    /// Required services to be able to host the Friend Suggestions flow
    /// </summary>
    public interface IFriendSuggestionsServiceProvider
    {
        /// <summary>
        /// Service to talk to friend suggestions api
        /// </summary>
        IFriendRequestService FriendRequestService { get; }

        /// <summary>
        /// Service to talk to currently authenticated user
        /// </summary>
        IAuthenticationService AuthenticationService { get; }

        /// <summary>
        /// Service to be able to show member photos
        /// </summary>
        IBitmapPhotoRepository BitmapPhotoRepository { get; }

        /// <summary>
        /// Service to talk to search friends api
        /// </summary>
        ISocialSearchFriendService SocialSearchFriendService { get; }
    }
        
    /// <summary>
    /// Required methods to be able to show any Friend Suggestions related ui experiences.
    /// </summary>
    public interface IFriendSuggestionsViewManager : IBaseSocialViewManager
    {
        /// <summary>
        /// When loadingMore is true the list is a further page to append, not a replacement.
        /// </summary>
        void OnResult(IList<SearchItem> list, bool loadingMore);

        /// <summary>
        /// Raised instead of OnError when there is no signed-in user, so the view can offer login.
        /// </summary>
        void OnUserNotAuthenticatedError();

        void OnItemSelected(ProfileDetails profile);

        /// <summary>
        /// Identifies the suggestion by profile id so the view can drop that row without reloading
        /// the list.
        /// </summary>
        void OnDeleteSuggestion(long profileId);

        void OnError(object sender, string message);
    }
}
