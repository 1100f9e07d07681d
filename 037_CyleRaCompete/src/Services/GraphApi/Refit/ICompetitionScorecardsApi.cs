/*
 * Declares a Refit client that posts a player's round as a scorecard entry in one competition
 * division. Refit builds the implementation and fills the three route placeholders from the int
 * arguments of the same name.
 */
using System.Threading.Tasks;
using Golf.Abstractions;
using CyleRa.Mobile.Services.MessageHandler.Refit;
using CyleRa.Services.Graph.Abstractions.V2.Contracts.Competition;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using Refit;

namespace CyleRa.Compete.Services.GraphApi.Refit
{
    public interface ICompetitionScorecardsApi
    {
        [CustomerTokenHeader]
        [Post("/api/v2/compete/competitions/{competitionId}/divisions/{divisionId}/rounds/{roundId}/scorecards")]
        Task<ResponseWrapper<CompetitionDivisionEntry>> LinkPlayerRoundToCompetitionEntryAsync(int competitionId, int divisionId, int roundId, [Body] SubmitPlayerRoundToCompetitionEntryRequest request);
    }
}
