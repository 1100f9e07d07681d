/*
 * Contract for friend-request workflows exposed through events and tasks. The void methods return
 * no result, so callers that need one subscribe to the events before calling, while the Task
 * methods return data directly.
 */
using Cylera.Social.Model;
using System;
using System.Threading.Tasks;

namespace Cylera.Social.Services
{
    public interface IFriendRequestService
    {
        event EventHandler<FriendRequest> FriendRequestResponse;
        event EventHandler<PaginationWrapper<ProfileDetails>> FriendSuggestionsResponse;
        event EventHandler DeleteFriendResponse;
        event EventHandler DeleteFriendSuggestionsResponse;
        event EventHandler UserNotAuthenticatedError;
        event EventHandler<PaginationWrapper<ProfileDetails>> FriendListResponse;
        event EventHandler<ResponseErrorEventArgs> Error;
        event EventHandler<Int32> CountRefreshed;

        /// <summary>
        /// The three send methods line up with the three FriendRequestCreateTypeEnum kinds: profile
        /// id, email and phone number.
        /// </summary>
        void SendFriendRequestByProfileId(long socialProfileId);
        void SendFriendRequestByEmail(string email, string name);
        void SendFriendRequestByPhoneNumber(string phoneNumber, string name);
        /// <summary>
        /// Accept and reject come in both void and Task forms, and only the Task forms can be
        /// awaited.
        /// </summary>
        void AcceptFriendRequest(long friendRequestId);
        void RejectFriendRequest(long friendRequestId);
        Task AcceptFriendRequestAsync(long friendRequestId);
        Task RejectFriendRequestAsync(long friendRequestId);
        void DeleteFriend(long friendProfileId);
        /// <summary>
        /// This lookup takes a profile id, while the paged one below takes only a page number and a
        /// page size.
        /// </summary>
        Task<FriendRequest> GetPendingFriendRequest(long profileId);
        Task<PaginationWrapper<FriendRequest>> GetPendingFriendRequestAsync(int pageNumber, int resultsPerPage);
        Task<int> GetPendingFriendRequestCountAsync();
        void LoadFriendSuggestions(int pageNumber, int resultsPerPage);
        void DeleteFriendSuggestion(long rejectedProfileId);
        void LoadFriendList(int pageNumber, int resultsPerPage, Nullable<long> profileId = null);
        void InvalidateCache();
    }
}
