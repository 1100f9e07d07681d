/*
 * Declares the Refit client for a customer's friend list, received friend requests and friend
 * suggestions, all on v1 routes and all marked with CustomerTokenHeader. The calls that change
 * state return EmptyResponse, except AcceptOrSendFriendRequestAsync. The reads return paged
 * results, and their page and size arguments are optional query parameters.
 */
using System.Threading.Tasks;
using Golf.Abstractions;
using Golf.Abstractions.Paging;
using CyleRa.Mobile.Services.MessageHandler.Refit;
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;
using CyleRa.Services.Graph.Abstractions.V1.Requests.Customer;
using Refit;

namespace CyleRa.Compete.Services.GraphApi.Refit
{
    public interface ICustomerFriendsApi
    {
        [CustomerTokenHeader]
        [Put("/api/v1/customer/friends/add/{customerId}")]
        Task<ResponseWrapper<FriendRequest>> AcceptOrSendFriendRequestAsync(string customerId);

        [CustomerTokenHeader]
        [Delete("/api/v1/customer/friends/{customerId}")]
        Task<EmptyResponse> RemoveFriendAsync(string customerId);

        [CustomerTokenHeader]
        [Get("/api/v1/customer/friends")]
        Task<ResponseWrapper<PagingResult<CustomerProfileSummary>>> GetFriendsAsync(int? page = null, int? recordsPerPage = null, string sortBy = null, int? sortDirection = null);
        
        /// <summary>
        /// Declining is a DELETE on the same received-request route that
        /// AccepPendingFriendRequestAsync sends a PUT to, so the verb alone decides the outcome.
        /// </summary>
        [CustomerTokenHeader]
        [Delete("/api/v1/customer/friends/requests/received/{customerId}")]
        Task<EmptyResponse> DeclineFriendRequestAsync(string customerId);

        /// <summary>
        /// statusFilter has no default, so it is always sent as a query parameter, unlike the
        /// nullable paging arguments.
        /// </summary>
        [CustomerTokenHeader]
        [Get("/api/v1/customer/friends/requests/received")]
        Task<ResponseWrapper<PagingResult<FriendRequest>>> GetFriendRequestsAsync(FriendRequestStatus statusFilter, int? page = null, int? recordsPerPage = null);

        [CustomerTokenHeader]
        [Get("/api/v1/customer/friends/suggestions")]
        Task<ResponseWrapper<PagingResult<CustomerProfileSummary>>> GetSuggestedFriendsAsync(int? page = null, int? recordsPerPage = null);

        /// <summary>
        /// Rejecting a suggestion posts a request body instead of putting the customer id in the
        /// path as the other friend calls do.
        /// </summary>
        [CustomerTokenHeader]
        [Post("/api/v1/customer/friends/suggestions/reject")]
        Task<EmptyResponse> RejectSuggestedFriendAsync([Body] RejectSuggestedFriendRequest request);

        [CustomerTokenHeader]
        [Put("/api/v1/customer/friends/requests/received/{customerId}")]
        Task<EmptyResponse> AccepPendingFriendRequestAsync(string customerId);
    }
}
