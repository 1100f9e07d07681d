/*
 * Turns raw competition lists from the details service into UI-ready CompetitionMetadata pages.
 * Each public method first obtains a list of competitions, either the user's own, a geo search or
 * a state/country search. It then loads full details for every competition concurrently, silently
 * dropping any whose load throws or yields no competition, and finally orders the survivors. The
 * nearby search taking NearbyCompetitionSearch only builds a fixed external query and hands it to
 * the overload taking GraphCompetitionSearchQuery. Paging and total counts come from the source
 * list, so they can exceed the number of items actually returned.
 */
using CyleRa.Compete.Services.Competitions.Interfaces;
using CyleRa.Compete.Services.Competitions.Models;
using CyleRa.Compete.Services.Competitions.Requests;
using CyleRa.Compete.Services.GraphApi.Models;
using CyleRa.Services.Graph.Abstractions.V2.Models.Search;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using CyleRa.Services.Graph.Abstractions.V2.Contracts.Competition;

namespace CyleRa.Compete.Services.Competitions.Services
{
    /// <summary>
    /// Service for searching for and retrieving competition metadata.
    /// </summary>
    public class CompetitionLookupService : ICompetitionLookupService
    {
        /// <summary>
        /// Supplies both the competition lists and the per-competition detail loads; the
        /// constructor rejects null.
        /// </summary>
        protected ICompetitionDetailsService CompetitionsService { get; }

        public CompetitionLookupService(ICompetitionDetailsService competitionsService)
        {
            CompetitionsService = competitionsService ?? throw new ArgumentNullException(nameof(competitionsService));
        }

        public async Task<Golf.Abstractions.Paging.PagingResult<CompetitionMetadata>> GetMyCompetitionsAsync(CompetitionLookupQuery lookupQuery)
        {
            var competitionsResult = await CompetitionsService.GetMyCompetitionsAsync(lookupQuery).ConfigureAwait(false);
            // A null result or null Items becomes an empty list, so the method then returns an
            // empty page with default Paging and a total of 0.
            var competitions = competitionsResult?.Items?.ToList() ?? new List<CyleRa.Services.Graph.Abstractions.V2.Models.Competition.CompetitionDetail>();

            // ConcurrentBag is used because Parallel.ForEach adds from several threads; its order
            // is arbitrary, so the sort at the end decides the final order.
            var collection = new ConcurrentBag<CompetitionMetadata>();
            // Task.Run keeps the blocking Parallel.ForEach off the caller's thread; every
            // iteration blocks on Wait until its own detail load and continuation finish.
            await Task.Run(() => Parallel.ForEach(competitions, competition =>
            {
                try
                {
                    // Division details are requested here; the geo search path asks for them to be
                    // skipped. A null lookupQuery only leaves EntriesToFetch null at this point.
                    CompetitionsService.GetCompetitionDetailsAsync(competition, fetchDivisionDetails: true, entriesToFetch: lookupQuery?.EntriesToFetch)
                        .ContinueWith(t =>
                        {
                            // If the detail task faulted, reading Result throws, Wait rethrows it
                            // and the catch below drops this competition.
                            var metadata = t.Result;
                            if (metadata?.Competition != null)
                            {
                                collection.Add(metadata);
                            }
                        })
                        .Wait();
                }
                catch (Exception e)
                {
                    Console.WriteLine($"[{GetType().Name}] {nameof(GetMyCompetitionsAsync)} Error: {e}");
                }
            }));

            // Latest end time comes first, with ties broken by earliest start; competitions ending
            // at 12:00 and 10:00 are returned in that order.
            return new Golf.Abstractions.Paging.PagingResult<CompetitionMetadata>(competitionsResult?.Paging ?? new Golf.Abstractions.Paging.Paging(),
                collection.OrderByDescending(x => x.Competition.EndTimeUtc).ThenBy(x => x.Competition.StartTimeUtc).ToList(),
                competitionsResult?.TotalRecords ?? 0L);
        }

        /// <summary>
        /// Fixed filters: start time from now up to one year ahead, at least one free place, only
        /// Upcoming competitions, excluding ones the user joined or created, and five entries per
        /// competition. Coordinates are narrowed to float.
        /// </summary>
        public async Task<Golf.Abstractions.Paging.PagingResult<CompetitionMetadata>> GetNearbyCompetitionsAsync(NearbyCompetitionSearch searchQuery)
        {
            if (searchQuery == null) { throw new ArgumentNullException(nameof(searchQuery)); }

            var graphSearchQuery = new GraphCompetitionSearchQuery
            {
                Paging = new CyleRa.Services.Graph.Abstractions.V2.Models.Search.PagingParameter
                {
                    Page = searchQuery.Page,
                    ResultsPerPage = searchQuery.RecordsPerPage
                },
                GeoCoordinate = new CyleRa.Services.Graph.Abstractions.V2.Models.Generic.GeoCoordinate
                {
                    Lat = (float)searchQuery.Latitude,
                    Lon = (float)searchQuery.Longitude
                },
                CompetitionStartDateRange = new DateRange
                {
                    StartDate = DateTime.UtcNow,
                    EndDateUtc = DateTime.UtcNow.AddYears(1),
                },
                MinimumAvailableCapacity = 1,
                ExcludeJoinedCompetitions = true,
                ExcludeCreatedCompetitions = true,
                CompetitionStatuses = new CyleRa.Services.Graph.Abstractions.V2.Models.Competition.CompetitionStatus[]
                {
                    CyleRa.Services.Graph.Abstractions.V2.Models.Competition.CompetitionStatus.Upcoming
                },
                Distance = searchQuery.Distance,
                DistanceUnit = searchQuery.Unit,
                EntriesToFetch = 5,
                CustomerIdFilter = searchQuery.CustomerIdFilter,
            };

            var response = await GetNearbyCompetitionsAsync(graphSearchQuery);
            return response;
        }

        public async Task<Golf.Abstractions.Paging.PagingResult<CompetitionMetadata>> GetNearbyCompetitionsAsync(CyleRa.Compete.Services.Competitions.Models.GraphCompetitionSearchQuery searchQuery)
        {
            if (searchQuery == null) { throw new ArgumentNullException(nameof(searchQuery)); }

            // The caller's query object is mutated: a missing HostCountry is filled from the
            // current machine region, for example "US".
            searchQuery.HostCountry = searchQuery.HostCountry ?? RegionInfo.CurrentRegion.TwoLetterISORegionName;
            var searchResults = await CompetitionsService.SearchCompetitionsAsync(searchQuery);
            // A null search result gives an empty list, leading to an empty page.
            var sortResults = searchResults?.GetDistanceSortResults() ?? new List<DistanceSortSearchResult<CyleRa.Services.Graph.Abstractions.V2.Models.Competition.CompetitionDetail>>();

            var collection = new ConcurrentBag<DistanceSortSearchResult<CompetitionMetadata>>();
            await Task.Run(() => Parallel.ForEach(sortResults, sortResult =>
            {
                // Failures in this loop are swallowed without logging, unlike in
                // GetMyCompetitionsAsync.
                try
                {
                    // Division details are skipped here, and EntriesToFetch comes from the query
                    // (five when built by the other overload).
                    CompetitionsService.GetCompetitionDetailsAsync(sortResult.Data, fetchDivisionDetails: false, entriesToFetch: searchQuery?.EntriesToFetch)
                        .ContinueWith(t =>
                        {
                            var competitionData = t.Result;
                            if (competitionData?.Competition != null)
                            {
                                // The original search score, distance and unit are carried onto
                                // the loaded metadata so the results can be sorted by distance.
                                collection.Add(new DistanceSortSearchResult<CompetitionMetadata>
                                {
                                    Data = competitionData,
                                    Score = sortResult.Score,
                                    Distance = sortResult.Distance,
                                    DistanceUnit = sortResult.DistanceUnit,
                                });
                            }
                        })
                        .Wait();
                }
                catch (Exception) { }
            }));

            // Nearest first; competitions at equal distance are ordered by earliest start.
            return new Golf.Abstractions.Paging.PagingResult<CompetitionMetadata>(
                searchResults?.Paging ?? new Golf.Abstractions.Paging.Paging(),
                collection
                    .OrderBy(x => x.Distance)
                    .ThenBy(x => x.Data.Competition.StartTimeUtc)
                    .Select(x => x.Data)
                    .ToList(),
                searchResults?.TotalRecords ?? 0L);
        }

        public async Task<CompetitionsSearchByStateCountResult<CompetitionMetadata>> SearchNearbyCompetitionsByStateAndCountry(CompetitionsSearchByStateCountRequest request)
        {
            if (request == null) { throw new ArgumentNullException(nameof(request)); }

            // A null response is passed back as null rather than an empty result.
            var searchResults = await CompetitionsService.SearchCompetitionsByStateAndCountryAsync(request);
            if (searchResults == null)
            {
                return null;
            }

            // Data and SuggestedData are loaded one after the other, each through
            // GetSearchMetadataAsync, while Paging is passed through unchanged.
            return new CompetitionsSearchByStateCountResult<CompetitionMetadata>
            {
                Data = await GetSearchMetadataAsync(searchResults.Data),
                SuggestedData = await GetSearchMetadataAsync(searchResults.SuggestedData),
                Paging = searchResults.Paging
            };
        }

        /// <summary>
        /// Details load together; a competition whose details fail is left out, the rest keep
        /// their order.
        /// </summary>
        private async Task<List<CompetitionMetadata>> GetSearchMetadataAsync(List<CyleRa.Services.Graph.Abstractions.V2.Models.Competition.CompetitionDetail> competitions)
        {
            // A null input list stays null in the result instead of becoming empty.
            if (competitions == null) { return null; }

            var details = await Task.WhenAll(competitions.Select(async competition =>
            {
                try
                {
                    // Only the competition is passed, so division and entry options take the
                    // service's defaults.
                    return await CompetitionsService.GetCompetitionDetailsAsync(competition).ConfigureAwait(false);
                }
                catch (Exception e)
                {
                    // Errors are logged under the public search method's name, since this helper
                    // only serves it.
                    Console.WriteLine($"[{GetType().Name}] {nameof(SearchNearbyCompetitionsByStateAndCountry)} Error: {e}");
                    return null;
                }
            }));

            return details.Where(x => x?.Competition != null).ToList();
        }
    }
}
