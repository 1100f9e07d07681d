/*
 * Forwards competition operations to the ICompetitionsApi client, wrapping every call in
 * GetHttpRequestResult from BaseGraphService. Three reads are open to guests: detail by id, detail
 * by search code and geolocation search. Each first asks IAuthenticationService whether the user
 * is signed in and picks the guest or the signed-in endpoint. Creating, updating, closing and
 * cancelling call the signed-in endpoints directly. Request objects are null-checked before any
 * network work starts. The created-or-joined listing turns its dates and status enums into plain
 * strings and integers before sending.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Golf.Abstractions;
using Golf.Abstractions.Paging;
using CyleRa.Compete.Services.Competitions.Requests;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.Services.GraphApi.Models;
using CyleRa.Compete.Services.GraphApi.Refit;
using CyleRa.Services.Graph.Abstractions.V2.Contracts.Competition;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using Cylera.Mobile.Services.AuthenticationService;
using CompetitionSearchResult = CyleRa.Compete.Services.GraphApi.Models.CompetitionSearchResult;

namespace CyleRa.Compete.Services.GraphApi.Services
{
    public class CompetitionsService : BaseGraphService, ICompetitionsService
    {
        /// <summary>
        /// Client for the competition endpoints, set once in the constructor and non-null after
        /// construction.
        /// </summary>
        protected ICompetitionsApi CompetitionsApi { get; }
        /// <summary>
        /// Consulted only by the three guest-capable reads to choose between guest and signed-in
        /// endpoints.
        /// </summary>
        protected IAuthenticationService AuthService { get; }

        public CompetitionsService(ICompetitionsApi competitionsApi, IAuthenticationService authService)
        {
            // Both dependencies are checked here, so a missing one fails at construction rather
            // than on the first request.
            CompetitionsApi = competitionsApi ?? throw new ArgumentNullException(nameof(competitionsApi));
            AuthService = authService ?? throw new ArgumentNullException(nameof(authService));
        }

        public async Task<CompetitionDetail> GetCompetitionDetailAsync(int competitionId)
        {
            var competition = await GetHttpRequestResult(async () =>
            {
                // The sign-in check runs inside the delegate handed to GetHttpRequestResult, so
                // the endpoint choice happens when the delegate is invoked.
                var isAuthenticated = await AuthService.IsAuthenticated();

                if (!isAuthenticated)
                {
                    // Signed-out users get the guest variant of the detail endpoint for the same
                    // id.
                    return await CompetitionsApi.GetCompetitionDetailGuestAsync(competitionId);
                }

                return await CompetitionsApi.GetCompetitionDetailAsync(competitionId);
            });

            return competition;
        }

        public async Task<CompetitionDetail> GetCompetitionDetailAsync(string searchCode)
        {
            var competition = await GetHttpRequestResult(async () =>
            {
                // Same guest-or-signed-in choice as the id overload, keyed by the search code
                // string.
                var isAuthenticated = await AuthService.IsAuthenticated();

                if (!isAuthenticated)
                {
                    return await CompetitionsApi.GetCompetitionDetailBySearchCodeGuestAsync(searchCode);
                }

                return await CompetitionsApi.GetCompetitionDetailBySearchCodeAsync(searchCode);
            });

            return competition;
        }

        public async Task<CompetitionDetail> CreateCompetitionAsync(CreateSimpleCompetitionRequest competitionRequest)
        {
            // Throws before GetHttpRequestResult is reached, so a null request never produces an
            // HTTP call.
            if (competitionRequest == null) throw new ArgumentNullException(nameof(competitionRequest));

            var competition = await GetHttpRequestResult(async () =>
            {
                // The simple request type goes to CreateSimpleCompetitionAsync; the overload below
                // sends the full request type to CreateCompetitionAsync.
                return await CompetitionsApi.CreateSimpleCompetitionAsync(competitionRequest);
            });

            return competition;
        }

        public async Task<CompetitionDetail> CreateCompetitionAsync(CreateCompetitionRequest competitionRequest)
        {
            if (competitionRequest == null) throw new ArgumentNullException(nameof(competitionRequest));

            var competition = await GetHttpRequestResult(async () =>
            {
                return await CompetitionsApi.CreateCompetitionAsync(competitionRequest);
            });

            return competition;
        }

        public async Task<CompetitionDetail> UpdateCompetitionAsync(int competitionId, UpdateCompetitionRequest competitionRequest)
        {
            if (competitionRequest == null) throw new ArgumentNullException(nameof(competitionRequest));

            var competition = await GetHttpRequestResult(async () =>
            {
                // The competitionId is not checked here; zero or negative values are passed to the
                // API unchanged.
                return await CompetitionsApi.UpdateCompetitionAsync(competitionId, competitionRequest);
            });

            return competition;
        }

        /// <summary>
        /// Returns the updated division summary rather than the whole competition detail.
        /// </summary>
        public async Task<CompetitionDivisionSummary> UpdateCompetitionDivisionAsync(int competitionId, int divisionId, UpdateCompetitionDivisionRequest divisionRequest)
        {
            if (divisionRequest == null) throw new ArgumentNullException(nameof(divisionRequest));

            var division = await GetHttpRequestResult(async () =>
            {
                return await CompetitionsApi.UpdateCompetitionDivisionAsync(competitionId, divisionId, divisionRequest);
            });

            return division;
        }

        public async Task<CompetitionDetail> CloseCompetitionAsync(int competitionId)
        {
            // There is no guest branch, so the signed-in endpoint is called whatever the sign-in
            // state.
            var competition = await GetHttpRequestResult(async () =>
            {
                return await CompetitionsApi.CloseCompetitionAsync(competitionId);
            });

            return competition;
        }

        public async Task<CompetitionDetail> CancelCompetitionAsync(int competitionId)
        {
            var competition = await GetHttpRequestResult(async () =>
            {
                // Same shape as CloseCompetitionAsync; only the endpoint differs.
                return await CompetitionsApi.CancelCompetitionAsync(competitionId);
            });

            return competition;
        }


        public async Task<CompetitionSearchResult> SearchCompetitionsAsync(SearchCompetitionsByGeoLocationRequest searchQuery)
        {
            if (searchQuery == null) throw new ArgumentNullException(nameof(searchQuery));

            var competitions = await GetHttpRequestResult(async () =>
            {
                // Geolocation search follows the same guest-or-signed-in split as the detail
                // lookups.
                var isAuthenticated = await AuthService.IsAuthenticated();

                if (!isAuthenticated)
                {
                    return await CompetitionsApi.SearchCompetitionsGuestAsync(searchQuery);
                }

                return await CompetitionsApi.SearchCompetitionsAsync(searchQuery);
            });

            return competitions;
        }

        public async Task<CompetitionsSearchByStateCountResult<CompetitionDetail>> SearchCompetitionsByStateAndCountryAsync(CompetitionsSearchByStateCountRequest searchQuery)
        {
            if (searchQuery == null) throw new ArgumentNullException(nameof(searchQuery));

            // Passes the API call's task directly instead of an async lambda; the awaited result
            // is the same.
            return await GetHttpRequestResult(() => CompetitionsApi.SearchCompetitionsByStateAndCountryAsync(searchQuery));
        }

        public async Task<PagingResult<CompetitionDetail>> GetCreatedOrJoinedCompetitions(int page, int recordsPerPage, DateTime dateRangeStartUtc, DateTime dateRangeEndUtc, CompetitionStatus[] competitionStatuses = null)
        {
            var competitions = await GetHttpRequestResult(async () =>
            {
                // Only the date part is kept, with time of day dropped. Invariant culture keeps
                // digits and separators independent of the device locale. The value is formatted
                // as given and not converted to UTC, so callers must already pass UTC.
                var dateStart = dateRangeStartUtc.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
                var dateEnd = dateRangeEndUtc.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
                // A null filter stays null, so no status filter is sent. Otherwise each enum
                // member becomes its underlying int; members with values 2 and 3 become [2, 3].
                var statuses = competitionStatuses?.Select(x => (int)x)?.ToArray();

                return await CompetitionsApi.GetCreatedOrJoinedCompetitions(page, recordsPerPage, dateStart, dateEnd, statuses);
            });

            return competitions;
        }
    }
}
