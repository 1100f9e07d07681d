/*
 * Manages the current customer's friends. Friend requests are sent, accepted, declined and listed
 * by status; friends are listed and removed; suggested friends are listed or rejected. Customers
 * are named by id.
 */
using System.Threading.Tasks;
using Golf.Abstractions.Paging;
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;

namespace CyleRa.Compete.Services.GraphApi.Interfaces
{
    public interface ICustomerFriendsService
    {
        /// <summary>
        /// One call covers both accepting a request and sending one.
        /// </summary>
        Task<FriendRequest> AcceptOrSendFriendRequestAsync(string customerId);
        Task RemoveFriendAsync(string customerId);
        Task<PagingResult<CustomerProfileSummary>> GetFriendsAsync(int page, int recordsPerPage);
        Task DeclineFriendRequestAsync(string customerId);
        Task<PagingResult<FriendRequest>> GetFriendRequestsAsync(FriendRequestStatus statusFilter, int page,
            int recordsPerPage);
        Task<PagingResult<CustomerProfileSummary>> GetSuggestedFriendsAsync(int page, int recordsPerPage);
        Task RejectSuggestedFriendAsync(string customerId);
        Task AcceptPendingFriendRequest(string customerId);
    }
}
