/*
 * Contract for a void friend search paired with the SearchQueryResultResponse event and a useCache
 * flag (true by default). It also covers cache invalidation and an in-place update of one cached
 * profile's relationship type.
 */
using Cylera.Social.Model;
using System;

namespace Cylera.Social.Services
{
    public interface ISocialSearchFriendService
    {
        event EventHandler<SearchQueryResultResponseEventArgs> SearchQueryResultResponse;
        void SearchGnFriends(string query, int pageNumber, int resultsPerPage, bool useCache = true);
        void InvalidateCache();
        void UpdateCachedProfileRelationshipStatus(long profileId, ProfileRelationshipType newType);
    }
}
