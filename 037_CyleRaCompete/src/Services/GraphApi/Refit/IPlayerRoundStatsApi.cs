/*
 * Refit client for the player round statistics summary; numberOfHoles goes in the query string on
 * a customer-token call that returns a wrapped summary.
 */
using System.Threading.Tasks;
using Golf.Abstractions;
using CyleRa.Mobile.Services.MessageHandler.Refit;
using CyleRa.Services.Graph.Abstractions.V2.Contracts.Scoring;
using Refit;

namespace CyleRa.Compete.Services.GraphApi.Refit
{
    public interface IPlayerRoundStatsApi
    {
        [Get("/api/v2/scoring/playerRounds/stats/summary?")]
        [CustomerTokenHeader]
        Task<ResponseWrapper<GetPlayerRoundStatsSummaryResponse>> GetPlayerRoundStatisticsAsync([AliasAs("numberOfHoles")] int numberOfHoles);
    }
}
