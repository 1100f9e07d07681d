/*
 * Declares the friend-request enums and the contract for calling a remote friendship API. Every
 * call is asynchronous and yields an HttpQueryResponse. The generic form carries a request, a page
 * or a list, while approve, reject and delete return the non-generic form with only the error and
 * status code.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Threading.Tasks;

namespace Cylera.Social.Model
{
    /// <summary>
    /// Numbering starts at 1, so default(FriendRequestCreateTypeEnum), which is 0, matches no named
    /// kind.
    /// </summary>
    [DataContract]
    public enum FriendRequestCreateTypeEnum
    {
        [EnumMember]
        ProfileId = 1,

        [EnumMember]
        EmailAddress = 2,

        [EnumMember]
        PhoneNumber = 3,
    }

    [DataContract]
    public enum FriendRequestStatus
    {
        [EnumMember]
        Unknown = 0,

        [EnumMember]
        Pending = 1,

        [EnumMember]
        Accepted = 2,

        [EnumMember]
        Rejected = 3,

        [EnumMember]
        Canceled = 4,
        /// <summary>
        /// Established and Cancelled share the values 2 and 4 with Accepted and Canceled, so either
        /// name compares equal, and a value turned back into a name cannot show which one was used.
        /// </summary>
        [EnumMember]
        Established = Accepted,
        [EnumMember]
        Cancelled = Canceled
    }

    [DataContract]
    public enum FriendRequestType
    {
        [EnumMember]
        SentBy = 0,

        [EnumMember]
        SentTo = 1
    }

    public interface ISocialFriendshipApiProvider
    {
        Task<HttpQueryResponse<FriendRequest>> SendFriendRequestAsync(FriendRequestCreate request);
        Task<HttpQueryResponse<FriendRequest>> GetFriendRequestByTokenAsync(string token);
        Task<HttpQueryResponse<FriendRequest>> GetFriendRequestSentToOrFromProfileAsync(long profileId);
        /// <summary>
        /// The two paged lookups return a PaginationWrapper, while GetFriendsForProfileAsync below
        /// returns a bare list with no page totals.
        /// </summary>
        Task<HttpQueryResponse<PaginationWrapper<FriendRequest>>> GetFriendRequestsSentToProfileAsync(long profileId, int pageNumber, int resultsPerPage);
        Task<HttpQueryResponse<PaginationWrapper<FriendRequest>>> GetFriendRequestsSentByProfileAsync(long profileId, int pageNumber, int resultsPerPage);
        Task<HttpQueryResponse> ApproveFriendRequestAsync(long friendRequestId);
        Task<HttpQueryResponse> RejectFriendRequestAsync(long friendRequestId);
        Task<HttpQueryResponse<IList<ProfileDetails>>> GetFriendsForProfileAsync(long profileId, int pageNumber, int resultsPerPage);
        Task<HttpQueryResponse> DeleteFriendForProfileAsync(long profileId, long friendIdToDelete);
    }
}
