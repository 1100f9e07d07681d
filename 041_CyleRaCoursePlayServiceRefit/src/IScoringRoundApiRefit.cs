/*
 * Refit client for scoring rounds: paged listing, get, create and delete, with calls through
 * IScoringRoundApi forwarded to the attributed methods.
 */
namespace CyleRa.CoursePlay.Service.Refit
{
    using System.Threading.Tasks;
    using Newtonsoft.Json;
    using global::Refit;

    [Headers("Accept: application/json", ScoringSignatureHeaderConst.ScoringSignatureHeader)]
    [ScoringSignatureHeaderAttribute]
    public interface IScoringRoundApiRefit : IScoringRoundApi
    {
        /// <summary>
        /// limit, offset and hideRelations default to null; hideRelations is sent under the query
        /// name _hide_relation, not its parameter name.
        /// </summary>
        [Get("/rounds")]
        Task<PagedList<RoundData>> GetRoundsAsync([AliasAs("filter")] string filter, [AliasAs("limit")] int? limit = null, [AliasAs("offset")] int? offset = null, [AliasAs("_hide_relation")] string hideRelations = null);
        /// <summary>
        /// AliasAs("id") binds roundId to the {id} placeholder, since the names differ.
        /// </summary>
        [Get("/rounds/{id}")]
        Task<RoundData> GetRoundAsync([AliasAs("id")] int roundId);
        [Post("/rounds/")]
        Task<RoundData> CreateRoundAsync([Body(BodySerializationMethod.Json)] RoundData round);
        [Delete("/rounds/{id}")]
        Task DeleteRoundAsync([AliasAs("id")] int roundId);

        // Calls through IScoringRoundApi go to the requests above.
        Task<PagedList<RoundData>> IScoringRoundApi.GetRoundsAsync(string filter, int? limit, int? offset, string hideRelations) => GetRoundsAsync(filter, limit, offset, hideRelations);
        /// <summary>
        /// Each forward passes its arguments through in the same order and returns the Refit task
        /// as is.
        /// </summary>
        Task<RoundData> IScoringRoundApi.GetRoundAsync(int roundId) => GetRoundAsync(roundId);
        Task<RoundData> IScoringRoundApi.CreateRoundAsync(RoundData round) => CreateRoundAsync(round);
        Task IScoringRoundApi.DeleteRoundAsync(int roundId) => DeleteRoundAsync(roundId);
    }
}
