/*
 * Core competition calls to the Graph service. They fetch a competition by id or search code,
 * create one from a simple or full request, update the competition or one division, and close or
 * cancel it. They also search by location or by state and country, and list the user's created or
 * joined competitions.
 */
using System.Threading.Tasks;
using Golf.Abstractions.Paging;
using CyleRa.Compete.Services.Competitions.Requests;
using CyleRa.Compete.Services.GraphApi.Models;
using CyleRa.Services.Graph.Abstractions.V2.Contracts.Competition;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;

namespace CyleRa.Compete.Services.GraphApi.Interfaces
{
    public interface ICompetitionsService
    {
        Task<CompetitionDetail> GetCompetitionDetailAsync(int competitionId);
        Task<CompetitionDetail> GetCompetitionDetailAsync(string searchCode);

        /// <summary>
        /// The two create overloads differ only in request type.
        /// </summary>
        Task<CompetitionDetail> CreateCompetitionAsync(CreateSimpleCompetitionRequest competitionRequest);
        Task<CompetitionDetail> CreateCompetitionAsync(CreateCompetitionRequest competitionRequest);

        Task<CompetitionDetail> UpdateCompetitionAsync(int competitionId, UpdateCompetitionRequest competitionRequest);

        Task<CompetitionDivisionSummary> UpdateCompetitionDivisionAsync(int competitionId, int divisionId,
            UpdateCompetitionDivisionRequest divisionRequest);

        /// <summary>
        /// Close and cancel both return the competition detail.
        /// </summary>
        Task<CompetitionDetail> CloseCompetitionAsync(int competitionId);

        Task<CompetitionDetail> CancelCompetitionAsync(int competitionId);

        Task<CompetitionSearchResult> SearchCompetitionsAsync(SearchCompetitionsByGeoLocationRequest searchQuery);

        Task<CompetitionsSearchByStateCountResult<CompetitionDetail>> SearchCompetitionsByStateAndCountryAsync(CompetitionsSearchByStateCountRequest searchQuery);

        /// <summary>
        /// Takes a page, a page size, and a UTC start and end; competitionStatuses is optional.
        /// </summary>
        Task<PagingResult<CompetitionDetail>> GetCreatedOrJoinedCompetitions(int page, int recordsPerPage,
            System.DateTime dateRangeStartUtc, System.DateTime dateRangeEndUtc,
            CompetitionStatus[] competitionStatuses = null);
    }
}
