/*
 * Runs a federated search against the geo API and wraps either the results or the failure in an
 * HTTP query response. Each hit is classified as a course or a location and kept as the result's
 * Location. API errors keep their status code.
 */
using CyleRa.Business.Services.CyleRaGeoApi;
using CyleRa.Mobile.Models;
using Cylera.Mobile.Services.Common.Models;
using CyleRa.Mobile.Services.FederatedSearch;
using Refit;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CyleRa.Business.FederatedSearch.Providers
{
    public class FederatedSearchApiProvider : IFederatedSearchApiProvider
    {
        private readonly ICyleRaGeoApi api;
        /// <summary>
        /// Public mutable field passed to the API as the result cap on each call.
        /// </summary>
        public int MaximumResultCount = 24;

        public FederatedSearchApiProvider(ICyleRaGeoApi api)
        {
            this.api = api ?? throw new ArgumentNullException(nameof(api));
        }

        public async Task<HttpQueryResponse<List<FederatedSearchResult>>> GetSearchResults(string searchTerm)
        {
            var searchResults = new List<FederatedSearchResult>();

            try
            {
                var searchResponse = await api.GeoLookUp(searchTerm, MaximumResultCount);

                foreach(var hit in searchResponse.hits)
                {
                    // Only the exact lower-case type "course" maps to Course; anything else,
                    // including null, becomes Location.
                    var type = hit.type switch
                    {
                        "course" => FederatedSearchResultType.Course,
                        _ => FederatedSearchResultType.Location
                    };

                    searchResults.Add(new FederatedSearchResult { Type = type, Location = hit });
                }
            }
            catch (ApiException apiException)
            {
                // API failures carry their HTTP status code, while other exceptions are wrapped
                // without one; in both cases any hits collected so far are dropped.
                return new HttpQueryResponse<List<FederatedSearchResult>>(apiException, apiException.StatusCode);
            }
            catch (Exception exception)
            {
                return new HttpQueryResponse<List<FederatedSearchResult>>(exception);
            }

            return new HttpQueryResponse<List<FederatedSearchResult>>(searchResults);
        }
    }
}
