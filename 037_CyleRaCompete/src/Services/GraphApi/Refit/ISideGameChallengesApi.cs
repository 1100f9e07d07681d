/*
 * Refit client for side game challenges. It looks them up by id or by type and reference, deletes
 * them and creates casual-play challenges. The stake, buy-in and dismiss calls act on an existing
 * challengeId. Every method carries CustomerTokenHeader, and the calls that change stakes return
 * EmptyResponse, so no updated challenge comes back from them.
 */
using System.Net.Http;
using System.Threading.Tasks;
using Golf.Abstractions;
using CyleRa.Mobile.Services.MessageHandler.Refit;
using CyleRa.Services.Graph.Abstractions.V2.Contracts.Scoring;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.Challenges;
using Refit;

namespace CyleRa.Compete.Services.GraphApi.Refit
{
    public interface ISideGameChallengesApi
    {
        [Get("/api/v2/scoring/sideGameChallenges/{challengeId}")]
        [CustomerTokenHeader]
        Task<ResponseWrapper<Challenge>> GetSideGameChallengeAsync([AliasAs("challengeId")] int challengeId);

        /// <summary>
        /// Both challengeType and referenceId are path segments, so neither can be omitted;
        /// challengeType is passed as a plain int.
        /// </summary>
        [Get("/api/v2/scoring/sideGameChallenges/type/{challengeType}/{referenceId}")]
        [CustomerTokenHeader]
        Task<ResponseWrapper<Challenge>> GetSideGameChallengeByReferenceAsync(
            [AliasAs("challengeType")] int challengeType,
            [AliasAs("referenceId")] int referenceId);

        [Delete("/api/v2/scoring/sideGameChallenges/{challengeId}")]
        [CustomerTokenHeader]
        Task<EmptyResponse> DeleteSideGameChallengeAsync([AliasAs("challengeId")] int challengeId);

        /// <summary>
        /// Posts to the casualPlaySideGame create route and returns the created challenge wrapped
        /// in ResponseWrapper.
        /// </summary>
        [Post("/api/v2/scoring/sideGameChallenges/create/casualPlaySideGame")]
        [CustomerTokenHeader]
        Task<ResponseWrapper<Challenge>> CreateSideGameChallengeAsync([Body] CreateCasualPlaySideGameChallengeRequest request);

        [Post("/api/v2/scoring/sideGameChallenges/{challengeId}/stakes")]
        [CustomerTokenHeader]
        Task<EmptyResponse> CreateSideGameChallengeStakeAsync(
            [AliasAs("challengeId")] int challengeId,
            [Body] CreateSideGameChallengeStakeRequest request);

        [Post("/api/v2/scoring/sideGameChallenges/{challengeId}/buyIn")]
        [CustomerTokenHeader]
        Task<EmptyResponse> CreateSideGameChallengeBuyInAsync(
            [AliasAs("challengeId")] int challengeId,
            [Body] BuyInChallengeStakesRequest request);

        /// <summary>
        /// Dismiss is a PUT to the stakes sub-route, with the stakes to dismiss in the body.
        /// </summary>
        [Put("/api/v2/scoring/sideGameChallenges/{challengeId}/stakes/dismiss")]
        [CustomerTokenHeader]
        Task<EmptyResponse> DismissSideGameChallengeStakesAsync(
            [AliasAs("challengeId")] int challengeId,
            [Body] DismissChallengeStakesRequest request);
    }
}
