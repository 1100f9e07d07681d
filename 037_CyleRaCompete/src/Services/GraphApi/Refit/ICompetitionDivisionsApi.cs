/*
 * Declares the same three division lookups as Refit GET calls on the /api/v2/compete routes, with
 * lowercase paths and scoreSummary as the summary segment. Parameter names match the route
 * placeholders directly, so no AliasAs is needed.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Golf.Abstractions;
using CyleRa.Mobile.Services.MessageHandler.Refit;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using Refit;

namespace CyleRa.Compete.Services.GraphApi.Refit
{
    public interface ICompetitionDivisionsApi
    {
        [Get("/api/v2/compete/competitions/{competitionId}/divisions")]
        Task<ResponseWrapper<IList<CompetitionDivisionSummary>>> GetDivisionsAsync(int competitionId);

        [Get("/api/v2/compete/competitions/{competitionId}/divisions/{divisionId}")]
        Task<ResponseWrapper<CompetitionDivisionSummary>> GetDivisionAsync(int competitionId, int divisionId);

        [Get("/api/v2/compete/competitions/{competitionId}/divisions/scoreSummary")]
        Task<ResponseWrapper<IList<CompetitionDivisionScoreSummary>>> GetDivisionScoreSummariesAsync(int competitionId);
    }
}
