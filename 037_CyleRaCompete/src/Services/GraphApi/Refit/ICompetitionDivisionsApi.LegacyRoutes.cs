/*
 * Describes Refit GET calls for a competition's divisions on the /v2/Competitions routes: the full
 * list, one division by id, and per-division score summaries, each returned inside a
 * ResponseWrapper.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using Golf.Abstractions;
using Refit;

namespace CyleRa.Compete.Services.GraphApi.Refit
{
    /// <summary>
    /// Every request sends Accept: application/json, and Preserve keeps all members from being
    /// trimmed away.
    /// </summary>
    [Headers("Accept: application/json")]
    [Preserve(AllMembers = true)]
    public interface ICompetitionDivisionsApi
    {
        [Get("/v2/Competitions/{competitionId}/Divisions")]
        Task<ResponseWrapper<IList<CompetitionDivisionSummary>>> GetDivisionsAsync([AliasAs("competitionId")] int competitionId);

        [Get("/v2/Competitions/{competitionId}/Divisions/{divisionId}")]
        Task<ResponseWrapper<CompetitionDivisionSummary>> GetDivisionAsync([AliasAs("competitionId")] int competitionId, [AliasAs("divisionId")] int divisionId);

        /// <summary>
        /// Scores is a literal segment here, in the place where the route above has the numeric
        /// {divisionId}.
        /// </summary>
        [Get("/v2/Competitions/{competitionId}/Divisions/Scores")]
        Task<ResponseWrapper<IList<CompetitionDivisionScoreSummary>>> GetDivisionScoreSummariesAsync(
            [AliasAs("competitionId")] int competitionId);
    }
}
