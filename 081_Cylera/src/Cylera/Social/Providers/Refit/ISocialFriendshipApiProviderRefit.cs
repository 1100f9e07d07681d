/*
 * Declares the Refit contract for friendship calls, from which Refit generates the HTTP client:
 * sending, looking up, paging, accepting and rejecting friend requests, and listing or deleting
 * friends. Refit binds arguments to route placeholders by parameter name, so renaming a parameter
 * without renaming its placeholder breaks the binding. Every method here carries
 * CustomerTokenHeader.
 */
using Cylera.Social.Model;
using CyleRa.Mobile.Services.MessageHandler.Refit;
using Refit;
using System.Collections.Generic;
using System.Threading.Tasks;


namespace Cylera.Social.Providers.Refit
{
    /// <summary>
    /// The Accept header set here applies to every request declared in the interface.
    /// </summary>
    [Headers("Accept: application/json")]
    public interface ISocialFriendshipApiProviderRefit
    {
        [Post("/social/friend-requests")]
        [CustomerTokenHeader]
        Task<FriendRequest> SendFriendRequestAsync([Body] FriendRequestCreate request);

        [Get("/social/friend-requests/by/token/{token}")]
        [CustomerTokenHeader]
        Task<FriendRequest> GetFriendRequestByTokenAsync(string token);

		/// <summary>
		/// Returns a single FriendRequest, unlike the two paged SentTo and SentBy calls that
		/// follow.
		/// </summary>
		[Get("/social/profiles/{profileId}/friend-request")]
        [CustomerTokenHeader]
        Task<FriendRequest> GetFriendRequestSentToOrFromProfileAsync(long profileId);

		/// <summary>
		/// The type filter is fixed in the template and Refit appends the aliased paging values
		/// after it, so profileId 7, pageNumber 2 and resultsPerPage 20 request
		/// /social/profiles/7/friend-requests?type=SentTo&amp;page=2&amp;results-per-page=20.
		/// </summary>
		[Get("/social/profiles/{profileId}/friend-requests?type=SentTo")]
        [CustomerTokenHeader]
        Task<PaginationWrapper<FriendRequest>> GetFriendRequestsSentToProfileAsync(long profileId, [AliasAs("page")] int pageNumber, [AliasAs("results-per-page")] int resultsPerPage);

        [Get("/social/profiles/{profileId}/friend-requests?type=SentBy")]
        [CustomerTokenHeader]
        Task<PaginationWrapper<FriendRequest>> GetFriendRequestsSentByProfileAsync(long profileId, [AliasAs("page")] int pageNumber, [AliasAs("results-per-page")] int resultsPerPage);

        /// <summary>
        /// Accept and reject send no body, and the path id alone selects the request; success means
        /// only that the task completes.
        /// </summary>
        [Post("/social/friend-requests/{friendRequestId}/accept")]
        [CustomerTokenHeader]
        Task ApproveFriendRequestAsync(long friendRequestId);

        [Post("/social/friend-requests/{friendRequestId}/reject")]
        [CustomerTokenHeader]
        Task RejectFriendRequestAsync(long friendRequestId);

        /// <summary>
        /// Here the paging values sit inside the template itself, so they bind by the names
        /// pageNumber and resultsPerPage, and the response is a bare list with no pagination
        /// wrapper.
        /// </summary>
        [CustomerTokenHeader]
        [Get("/social/profiles/{profileId}/friends?page={pageNumber}&results-per-page={resultsPerPage}")]
        Task<IList<ProfileDetails>> GetFriendsForProfileAsync(long profileId, int pageNumber, int resultsPerPage);

        [CustomerTokenHeader]
        [Delete("/social/profiles/{profileId}/friends/{friendIdToDelete}")]
        Task DeleteFriendForProfileAsync(long profileId, long friendIdToDelete);
    }
}
