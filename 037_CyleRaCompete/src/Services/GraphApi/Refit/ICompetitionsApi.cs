/*
 * Declares the Refit client for looking up, creating, updating, closing, cancelling and searching
 * competitions. Refit builds the implementation: it fills each {placeholder} from the argument of
 * the same name, sends [Body] arguments as the request body, and puts the other arguments in the
 * query string. Several operations come in pairs on the same verb and route, and the Guest twin
 * differs only in lacking the CustomerTokenHeader attribute.
 */
using System.Threading.Tasks;
using Golf.Abstractions;
using Golf.Abstractions.Paging;
using CyleRa.Compete.Services.Competitions.Requests;
using CyleRa.Compete.Services.GraphApi.Models;
using CyleRa.Mobile.Services.MessageHandler.Refit;
using CyleRa.Services.Graph.Abstractions.V2.Contracts.Competition;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using Refit;

namespace CyleRa.Compete.Services.GraphApi.Refit
{
    public interface ICompetitionsApi
    {
        [CustomerTokenHeader]
        [Get("/api/v2/compete/competitions/{competitionId}")]
        Task<ResponseWrapper<CompetitionDetail>> GetCompetitionDetailAsync(int competitionId);

        /// <summary>
        /// Shares its verb and route with GetCompetitionDetailAsync and differs only in lacking
        /// CustomerTokenHeader, so a route change must be made in both.
        /// </summary>
        [Get("/api/v2/compete/competitions/{competitionId}")]
        Task<ResponseWrapper<CompetitionDetail>> GetCompetitionDetailGuestAsync(int competitionId);

        /// <summary>
        /// searchCode is a string placed in the path, so Refit escapes it as a path segment rather
        /// than a query value.
        /// </summary>
        [CustomerTokenHeader]
        [Get("/api/v2/compete/competitions/searchCode/{searchCode}")]
        Task<ResponseWrapper<CompetitionDetail>> GetCompetitionDetailBySearchCodeAsync(string searchCode);

        [Get("/api/v2/compete/competitions/searchCode/{searchCode}")]
        Task<ResponseWrapper<CompetitionDetail>> GetCompetitionDetailBySearchCodeGuestAsync(string searchCode);

        /// <summary>
        /// Posts the reduced CreateSimpleCompetitionRequest to a separate createSimple route, while
        /// CreateCompetitionAsync posts the full request to the collection route; both return a
        /// CompetitionDetail.
        /// </summary>
        [CustomerTokenHeader]
        [Post("/api/v2/compete/competitions/createSimple")]
        Task<ResponseWrapper<CompetitionDetail>> CreateSimpleCompetitionAsync([Body]CreateSimpleCompetitionRequest competitionRequest);
        
        [CustomerTokenHeader]
        [Post("/api/v2/compete/competitions")]
        Task<ResponseWrapper<CompetitionDetail>> CreateCompetitionAsync([Body]CreateCompetitionRequest competitionRequest);

        [CustomerTokenHeader]
        [Put("/api/v2/compete/competitions/{competitionId}")]
        Task<ResponseWrapper<CompetitionDetail>> UpdateCompetitionAsync(int competitionId, [Body]UpdateCompetitionRequest competitionRequest);

        /// <summary>
        /// Updates one division inside a competition and returns only a CompetitionDivisionSummary,
        /// not the full CompetitionDetail.
        /// </summary>
        [CustomerTokenHeader]
        [Put("/api/v2/compete/competitions/{competitionId}/divisions/{competitionDivisionId}")]
        Task<ResponseWrapper<CompetitionDivisionSummary>> UpdateCompetitionDivisionAsync(int competitionId, int competitionDivisionId, [Body]UpdateCompetitionDivisionRequest competitionRequest);

        /// <summary>
        /// Close is a PUT with no body; the competitionId in the path is the only input.
        /// </summary>
        [CustomerTokenHeader]
        [Put("/api/v2/compete/competitions/{competitionId}/close")]
        Task<ResponseWrapper<CompetitionDetail>> CloseCompetitionAsync(int competitionId);
        
        /// <summary>
        /// Cancel uses DELETE on a /cancel sub-route but still expects a CompetitionDetail in the
        /// response wrapper.
        /// </summary>
        [CustomerTokenHeader]
        [Delete("/api/v2/compete/competitions/{competitionId}/cancel")]
        Task<ResponseWrapper<CompetitionDetail>> CancelCompetitionAsync(int competitionId);

        [CustomerTokenHeader]
        [Post("/api/v2/compete/competitions/search/geoCoordinate")]
        Task<ResponseWrapper<CompetitionSearchResult>> SearchCompetitionsAsync([Body] SearchCompetitionsByGeoLocationRequest searchQuery);

        /// <summary>
        /// Guest twin of SearchCompetitionsAsync, with the same route and body type but no
        /// CustomerTokenHeader.
        /// </summary>
        [Post("/api/v2/compete/competitions/search/geoCoordinate")]
        Task<ResponseWrapper<CompetitionSearchResult>> SearchCompetitionsGuestAsync([Body] SearchCompetitionsByGeoLocationRequest searchQuery);

        /// <summary>
        /// Search around the device within its state and country, posted as a body like the
        /// geo-coordinate search.
        /// </summary>
        [CustomerTokenHeader]
        [Post("/api/v2/compete/competitions/search/stateAndCountry")]
        Task<ResponseWrapper<CompetitionsSearchByStateCountResult<CompetitionDetail>>> SearchCompetitionsByStateAndCountryAsync([Body] CompetitionsSearchByStateCountRequest searchQuery);

        /// <summary>
        /// Every argument except competitionStatuses is required and goes into the query string.
        /// The dates are passed as strings, so the caller chooses their format, and a null
        /// competitionStatuses is left out of the query.
        /// </summary>
        [CustomerTokenHeader]
        [Get("/api/v2/compete/competitions/createdOrJoined")]

        Task<ResponseWrapper<PagingResult<CompetitionDetail>>> GetCreatedOrJoinedCompetitions(int page, int recordsPerPage, string startDateUtc, string endDateUtc, int[] competitionStatuses = null);
    }
}
