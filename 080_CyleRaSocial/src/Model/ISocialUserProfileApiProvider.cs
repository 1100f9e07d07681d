/*
 * Declares the profile enums and the contract for the remote profile API: fetching one or many
 * profiles, creating and updating them, searching by text, and reading or pruning friend
 * suggestions and friend lists. Each call is asynchronous and returns an HttpQueryResponse.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Threading.Tasks;

namespace Cylera.Social.Model
{
    /// <summary>
    /// Inactive is 0, so an unset ProfileStatus reads as Inactive.
    /// </summary>
    [DataContract]
    public enum ProfileStatus
    {
        [EnumMember]
        Inactive = 0,

        [EnumMember]
        Active = 1
    }

    [DataContract]
    public enum ProfileType
    {
        [EnumMember]
        Unknown = 0,

        [EnumMember]
        CrmCustomer = 1,
    }

    [DataContract]
    public enum ProfileRelationshipType
    {
        [EnumMember]
        NoRelationship = 0,

        [EnumMember]
        Friends = 1,

        [EnumMember]
        FriendRequestSent = 2,

        [EnumMember]
        FriendRequestReceived = 3,
        /// <summary>
        /// These aliases carry no [EnumMember] and share values with the marked members above:
        /// Confirmed and Friend both equal Friends (1), and Unconfirmed equals FriendRequestSent
        /// (2).
        /// </summary>
        None = NoRelationship,
        NotFollowingNotFriends = NoRelationship,
        Friend = Friends,
        Confirmed = Friends,
        Unconfirmed = FriendRequestSent
    }

    public interface ISocialUserProfileApiProvider
    {
        Task<HttpQueryResponse<ProfileDetails>> GetProfileAsync(long profileId);
        /// <summary>
        /// typeId is an int, so ProfileType values such as CrmCustomer (1) fit it after a cast.
        /// </summary>
        Task<HttpQueryResponse<ProfileDetails>> GetProfileByTypeAndReferenceIdAsync(int typeId, long referenceId);
        Task<HttpQueryResponse<IList<ProfileDetails>>> GetProfilesAsync(IEnumerable<int> ids);
        Task<HttpQueryResponse> AddProfileAsync(ProfileCreationInfo profile);
        Task<HttpQueryResponse> UpdateProfileAsync(long profileId, ProfileUpdateInfo profile);
        Task<HttpQueryResponse<ProfileDetails>> GetProfileByCustomerIdAsync(string customerId);
        /// <summary>
        /// The three overloads differ only in scope: none, a long profileId, or a string
        /// customerId. Search returns a bare list, while suggestions and the friend list come back
        /// paged.
        /// </summary>
        Task<HttpQueryResponse<IList<ProfileDetails>>> SearchProfilesAsync(string searchText, int pageNumber, int resultsPerPage);
        Task<HttpQueryResponse<IList<ProfileDetails>>> SearchProfilesAsync(string searchText, int pageNumber, int resultsPerPage, long profileId);
        Task<HttpQueryResponse<IList<ProfileDetails>>> SearchProfilesAsync(string searchText, int pageNumber, int resultsPerPage, string customerId);
        Task<HttpQueryResponse<PaginationWrapper<ProfileDetails>>> GetFriendSuggestionsByProfileIdAsync(long profileId, int pageNumber, int resultsPerPage);
        Task<HttpQueryResponse> DeleteFriendSuggestionByProfileIdAsync(long profileId, long rejectedProfileId);
        Task<HttpQueryResponse<PaginationWrapper<ProfileDetails>>> GetFriendListBySocialProfileIdAsync(long profileId, int pageNumber, int resultsPerPage);
    }
}
