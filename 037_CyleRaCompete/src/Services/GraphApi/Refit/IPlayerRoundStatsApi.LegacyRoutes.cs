namespace CyleRa.Compete.Services.GraphApi.Refit
{
    using System.Threading.Tasks;

    using Golf.Abstractions;

    using CyleRa.Services.Graph.Abstractions.V2.Contracts.Scoring;

    using Refit;

    /// <summary>
    /// Player round stats api proxy
    /// </summary>
    public partial interface IPlayerRoundStatsApi
    {
        /// <summary>
        /// Gets player round statistics
        /// </summary>
        /// <param name="numberOfHoles">How many holes to analyze</param>
        /// <returns></returns>
        [Get("/players/v2/competitions/rounds/statistics?numberOfHoles={numberOfHoles}")]
        Task<ResponseWrapper<GetPlayerRoundStatsSummaryResponse>> GetPlayerRoundStatisticsAsync(int numberOfHoles);
    }
}
