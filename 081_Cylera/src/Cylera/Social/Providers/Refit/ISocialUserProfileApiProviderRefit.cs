/*
 * Declares the Refit contract for social profiles: finding profiles by type and reference id, by a
 * list of ids, by customer id or by search text; creating and updating profiles; and reading
 * friend suggestions and friend lists. Every method except the plain search carries
 * CustomerTokenHeader. Paged calls pass page and results-per-page as aliased query parameters.
 */
using Cylera.Social.Model;
using CyleRa.Mobile.Services.MessageHandler.Refit;
using Refit;
using System.Collections.Generic;
using System.Threading.Tasks;


namespace Cylera.Social.Providers.Refit
{
    [Headers("Accept: application/json")]
    public interface ISocialUserProfileApiProviderRefit
    {
        [Get("/social/profiles/by/type/{typeId}/reference-id/{referenceId}")]
        [CustomerTokenHeader]
        Task<ProfileDetails> GetProfileByTypeAndReferenceIdAsync(long typeId, long referenceId);

        /// <summary>
        /// The ids string is placed into the query as given, so the caller builds the whole list in
        /// whatever form the server expects.
        /// </summary>
        [Get("/social/profiles?ids={ids}")]
        [CustomerTokenHeader]
        Task<IList<ProfileDetails>> GetProfilesByIdsAsync(string ids);

        [Post("/social/profiles")]
        [CustomerTokenHeader]
        Task AddProfileAsync([Body]ProfileCreationInfo profile);

        [Put("/social/profiles/{profileId}")]
        [CustomerTokenHeader]
        Task UpdateProfileAsync(long profileId, [Body]ProfileUpdateInfo profile);

        /// <summary>
        /// The options and startDate strings go out as the expand and startDate query parameters
        /// after the trailing "?".
        /// </summary>
        [Get("/social/profiles/{profileId}?")]
        [CustomerTokenHeader]
        Task<ProfileDetails> GetProfileByIdAsync(long profileId, [AliasAs("expand")] string options, [AliasAs("startDate")] string startDate);
        
        /// <summary>
        /// The customer id is a string here, while profile ids elsewhere are long.
        /// </summary>
        [Get("/social/profiles/by/type/customer/{customerId}?")]
        [CustomerTokenHeader]
        Task<ProfileDetails> GetProfileByCustomerIdAsync(string customerId, [AliasAs("expand")] string options, [AliasAs("startDate")] string startDate);

        /// <summary>
        /// The two scoped searches differ in the fixed profileReferenceType and the type of the
        /// profileReference value: a customer id string here, a long profile id in the next method.
        /// </summary>
        [Get("/social/profiles/search?profileReferenceType=CustomerId")]
        [CustomerTokenHeader]
        Task<IList<ProfileDetails>> SearchProfilesByCustomerIdAsync([AliasAs("search-text")] string searchText, [AliasAs("page")] int pageNumber, [AliasAs("results-per-page")] int resultsPerPage, [AliasAs("profileReference")] string customerId);

        [Get("/social/profiles/search?profileReferenceType=ProfileId")]
        [CustomerTokenHeader]
        Task<IList<ProfileDetails>> SearchProfilesBySocialProfileIdAsync([AliasAs("search-text")] string searchText, [AliasAs("page")] int pageNumber, [AliasAs("results-per-page")] int resultsPerPage,[AliasAs("profileReference")] long profileId);

        /// <summary>
        /// Unscoped search with no reference filter, and without CustomerTokenHeader.
        /// </summary>
        [Get("/social/profiles/search?")]
        Task<IList<ProfileDetails>> SearchProfilesAsync([AliasAs("search-text")] string searchText, [AliasAs("page")] int pageNumber, [AliasAs("results-per-page")] int resultsPerPage);     

        [Get("/social/profiles/{profileId}/friend-suggestions?")]
        [CustomerTokenHeader]
        Task<PaginationWrapper<ProfileDetails>> GetFriendSuggestionsByProfileIdAsync(long profileId, [AliasAs("page")] int pageNumber, [AliasAs("results-per-page")] int resultsPerPage);

        /// <summary>
        /// Removes one suggested profile, named by rejectedProfileId, from the given profile's
        /// suggestions.
        /// </summary>
        [Delete("/social/profiles/{profileId}/friend-suggestions/{rejectedProfileId}")]
        [CustomerTokenHeader]
        Task DeleteFriendSuggestionByProfileIdAsync(long profileId, long rejectedProfileId);

        /// <summary>
        /// Calls the same friends path as the friendship interface's GetFriendsForProfileAsync, but
        /// reads the response into a PaginationWrapper instead of a bare list.
        /// </summary>
        [Get("/social/profiles/{profileId}/friends?")]
        [CustomerTokenHeader]
        Task<PaginationWrapper<ProfileDetails>> GetFriendListBySocialProfileIdAsync(long profileId, [AliasAs("page")] int pageNumber, [AliasAs("results-per-page")] int resultsPerPage);
    }
}
