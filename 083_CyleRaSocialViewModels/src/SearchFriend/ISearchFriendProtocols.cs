using CyleRa.Social.Media;
using CyleRa.Social.ViewModels.Base;
using Cylera.Social.Model;
using Cylera.Social.Services;
using System.Collections.Generic;

namespace CyleRa.Social.ViewModels.SearchFriend
{
    /// <summary>
    /// Extra rows that can be appended to a search result list
    /// </summary>
    public enum GnSearchExtraRowType
    {
        /// <summary>
        /// LoadMoreRow fetches the next page; InviteRow offers inviting someone who was not found.
        /// </summary>
        LoadMoreRow,
        InviteRow,
        LoadMore = LoadMoreRow,
        Invite = InviteRow
    }

    /// <summary>
    /// Provides all services required to access social APIs 
    /// via a concrete implementation
    /// </summary>
    public interface ISearchGnFriendServiceProvider
    {
        /// <summary>
        /// Service providing API level access to social profiles
        /// </summary>
        ISocialSearchFriendService SocialSearchFriendService { get; }

        /// <summary>
        /// Service providing API level access to social friend requests
        /// </summary>
        IFriendRequestService FriendRequestService { get; }

        IBitmapPhotoRepository BitmapPhotoRepository { get; }
    }

    /// <summary>
    /// Provides all Gn Friend search related view interactions 
    /// </summary>
    public interface ISearchGnFriendViewManager : IBaseSocialViewManager
    {
        /// <summary>
        /// When append is true the items extend the results already shown for the same query.
        /// </summary>
        void OnSearchQueryResponse(string query, IList<SearchItem> items, bool append);

        void OnSearchCleared();

        void OnItemSelected(ProfileDetails profile);

        void OnError(object sender, string message);
    }
}
