/*
 * Forwards friend operations to the ICustomerFriendsApi client, wrapping each call in
 * GetHttpRequestResult from BaseGraphService. Customer ids travel as strings and are passed
 * through unchanged, except for rejecting a suggestion, which parses the id into a Guid request
 * body. The remove, decline, reject and accept-pending methods await the call but discard whatever
 * the wrapper returns. The other methods hand the API result back to the caller.
 */
using System;
using System.Threading.Tasks;
using Golf.Abstractions;
using Golf.Abstractions.Paging;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.Services.GraphApi.Refit;
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;
using CyleRa.Services.Graph.Abstractions.V1.Requests.Customer;

namespace CyleRa.Compete.Services.GraphApi.Services
{
    public class CustomerFriendsService : BaseGraphService, ICustomerFriendsService
    {
        protected ICustomerFriendsApi FriendsApi { get; }

        public CustomerFriendsService(ICustomerFriendsApi friendsApi)
        {
            // The constructor fails immediately when no client is supplied.
            FriendsApi = friendsApi ?? throw new ArgumentNullException(nameof(friendsApi));
        }

        public async Task<FriendRequest> AcceptOrSendFriendRequestAsync(string customerId)
        {
            return await GetHttpRequestResult(async () =>
            {
                return await FriendsApi.AcceptOrSendFriendRequestAsync(customerId);
            });
        }

        public async Task RemoveFriendAsync(string customerId)
        {
            await GetHttpRequestResult(async () =>
            {
                // The API result is awaited so failures surface to the caller, but it is not
                // returned.
                return await FriendsApi.RemoveFriendAsync(customerId);
            });
        }

        public async Task<PagingResult<CustomerProfileSummary>> GetFriendsAsync(int page, int recordsPerPage)
        {
            return await GetHttpRequestResult(async () =>
            {
                // The fixed arguments "firstName" and 0 are sent with every call; callers choose
                // only the page and page size.
                return await FriendsApi.GetFriendsAsync(page, recordsPerPage, "firstName", 0);
            });
        }

        public async Task DeclineFriendRequestAsync(string customerId)
        {
            await GetHttpRequestResult(async () =>
            {
                return await FriendsApi.DeclineFriendRequestAsync(customerId);
            });
        }

        public async Task<PagingResult<FriendRequest>> GetFriendRequestsAsync(FriendRequestStatus statusFilter, int page, int recordsPerPage)
        {
            return await GetHttpRequestResult(async () =>
            {
                return await FriendsApi.GetFriendRequestsAsync(statusFilter, page, recordsPerPage);
            });
        }

        public async Task<PagingResult<CustomerProfileSummary>> GetSuggestedFriendsAsync(int page, int recordsPerPage)
        {
            return await GetHttpRequestResult(async () =>
            {
                return await FriendsApi.GetSuggestedFriendsAsync(page, recordsPerPage);
            });
        }

        public async Task RejectSuggestedFriendAsync(string customerId)
        {
            await GetHttpRequestResult(async () =>
            {
                // The Guid constructor throws for a null or malformed id, and it does so inside
                // the wrapped delegate rather than before it.
                var request = new RejectSuggestedFriendRequest
                {
                    RejectedCustomerId = new Guid(customerId)
                };

                return await FriendsApi.RejectSuggestedFriendAsync(request);
            });
        }

        public async Task AcceptPendingFriendRequest(string customerId)
        {
            await GetHttpRequestResult(async () =>
            {
                // Uses the API method name exactly as declared on ICustomerFriendsApi.
                return await FriendsApi.AccepPendingFriendRequestAsync(customerId);
            });
        }
    }
}
