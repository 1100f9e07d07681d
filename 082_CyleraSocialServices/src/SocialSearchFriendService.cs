/*
 * Runs profile searches through a SearchService cache and reports each result by raising
 * SearchQueryResultResponse together with the customer's social profile id. On the first search it
 * looks up the customer's user id, and the social profile id only if that exists. Searches pass
 * the user id when one is known. InvalidateCache clears that identity and replaces the search
 * cache. UpdateCachedProfileRelationshipStatus edits relationship types inside the cached results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cylera.Social.Model;
using CyleRa.Social.Services;

namespace Cylera.Social.Services
{
    public class SocialSearchFriendService : ISocialSearchFriendService
    {
        protected readonly IGnUserProfileProvider gnUserProfileProvider;

        protected readonly ISocialUserProfileApiProvider socialUserProfileApiProvider;

        protected readonly ISocialFriendshipApiProvider socialFriendshipApiProvider;

        protected readonly ISocialProfileService socialProfileService;

        /// <summary>
        /// Assigned only in InvalidateCache, and SearchGnFriends uses it without a null check, so
        /// InvalidateCache must be called before the first search.
        /// </summary>
        protected SearchService<IList<ProfileDetails>, ProfileDetails> searchService;

        protected string customerId;

        protected long? customerSocialProfileId;

        /// <summary>
        /// Set to true even when no user id is found, so an anonymous lookup is not repeated on
        /// every search until InvalidateCache resets it.
        /// </summary>
        protected bool isCustomerIdInitialized;

        public event EventHandler<SearchQueryResultResponseEventArgs> SearchQueryResultResponse;

        public SocialSearchFriendService(
            IGnUserProfileProvider gnUserProfileProvider,
            ISocialUserProfileApiProvider socialUserProfileApiProvider,
            ISocialFriendshipApiProvider socialFriendshipApiProvider,
            ISocialProfileService socialProfileService)
        {
            this.gnUserProfileProvider = gnUserProfileProvider
                        ?? throw new ArgumentNullException(nameof(gnUserProfileProvider));
            this.socialUserProfileApiProvider = socialUserProfileApiProvider
                        ?? throw new ArgumentNullException(nameof(socialUserProfileApiProvider));
            this.socialFriendshipApiProvider = socialFriendshipApiProvider
                        ?? throw new ArgumentNullException(nameof(socialFriendshipApiProvider));
            this.socialProfileService = socialProfileService
                        ?? throw new ArgumentNullException(nameof(socialProfileService));
        }

        public virtual void SearchGnFriends(string query, int pageNumber = 1, int resultsPerPage = 10, bool useCache = true)
        {
            // searchService decides whether to reuse a cached result (when useCache allows) or run
            // the fetch lambda, and passes the outcome to OnSearchQueryResult.
            this.searchService.Search(
                query,
                () => this.SearchGnFriendsAsync(query, pageNumber, resultsPerPage),
                this.OnSearchQueryResult,
                useCache);
        }

        protected virtual async Task<IList<ProfileDetails>> SearchGnFriendsAsync(
            string query, int pageNumber, int resultsPerPage)
        {
            if (!this.isCustomerIdInitialized)
            {
                this.customerId = await this.gnUserProfileProvider.GetGnUserIdAsync();
                if (this.customerId != null)
                {
                    // The social profile id is requested only when a user id exists; otherwise it
                    // stays null.
                    this.customerSocialProfileId = await this.socialProfileService.GetSocialProfileId();
                }

                this.isCustomerIdInitialized = true;
            }

            HttpQueryResponse<IList<ProfileDetails>> queryResponse;

            // A known customer id goes to the search call; without one, the overload that takes no
            // id is used.
            if (this.customerId != null)
            {
                queryResponse = await this.socialUserProfileApiProvider.SearchProfilesAsync(
                    query, pageNumber, resultsPerPage, this.customerId);
            }
            else
            {
                queryResponse = await this.socialUserProfileApiProvider.SearchProfilesAsync(
                    query, pageNumber, resultsPerPage);
            }

            if (queryResponse.Success)
            {
                return queryResponse.Result;
            }

            // An unsuccessful response becomes a null result instead of an exception.
            return null;
        }

        protected virtual void OnSearchQueryResult(string query, IList<ProfileDetails> result)
        {
            this.SearchQueryResultResponse?.Invoke(
                this,
                new SearchQueryResultResponseEventArgs(query, result, this.customerSocialProfileId));
        }

        public virtual void InvalidateCache()
        {
            this.customerId = null;
            this.customerSocialProfileId = null;
            this.isCustomerIdInitialized = false;
            // Drops every cached query, so the next search fetches again and resolves the customer
            // identity anew.
            this.searchService = new SearchService<IList<ProfileDetails>, ProfileDetails>(3);
        }

        public virtual void UpdateCachedProfileRelationshipStatus(long profileId, ProfileRelationshipType newType)
        {
            if (this.searchService != null)
            {
                // Flattens the result lists of all cached queries, so a profile cached under
                // several queries has its Relationship.Type updated in each of them; if no cache
                // exists yet, nothing happens.
                var searchedProfiles = this.searchService.QueryMap.SelectMany(x => x.Value).Where(
                    x => x.ProfileId == profileId);

                foreach (var profile in searchedProfiles)
                {
                    profile.Relationship.Type = newType;
                }
            }
        }
    }
}
