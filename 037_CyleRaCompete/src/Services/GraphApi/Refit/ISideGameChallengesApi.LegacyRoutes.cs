namespace CyleRa.Compete.Services.GraphApi.Refit
{
    using System.Threading.Tasks;

    using Golf.Abstractions;

    using CyleRa.Services.Graph.Abstractions.V2.Contracts.Scoring;
    using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.Challenges;

    using Refit;

    /// <summary>
    /// Challenge Api endpoints
    /// </summary>
    public partial interface ISideGameChallengesApi
    {
        /// <summary>
        /// Gets a challenge by id
        /// </summary>
        /// <param name="challengeId">Id of the challenge</param>
        /// <returns>List of <see cref="Challenge"/> details</returns>
        [Get("/players/v2/competitions/rounds/challenges/{challengeId}")]
        Task<ResponseWrapper<Challenge>> GetSideGameChallengeAsync(int challengeId);

        /// <summary>
        /// Gets a challenge by challenge type & reference
        /// </summary>
        /// <param name="challengeType">The <see cref="ChallengeType" /></param>
        /// <param name="referenceId">The reference id of the <see cref="ChallengeLeaderBoardReference" /></param>
        /// <returns></returns>
        [Get("/players/v2/competitions/rounds/challenges/{challengeType}?referenceId={referenceId}")]
        Task<ResponseWrapper<Challenge>> GetSideGameChallengeByReferenceAsync(int challengeType, int referenceId);

        /// <summary>
        /// Deletes a challenge
        /// </summary>
        /// <param name="challengeId">Id of the challenge</param>
        /// <returns></returns>
        [Delete("/players/v2/competitions/rounds/challenges/{challengeId}")]
        Task<EmptyResponse> DeleteSideGameChallengeAsync(int challengeId);

        /// <summary>
        /// Create Side Game Challenge
        /// </summary>
        /// <param name="request">The information for the challenge</param>
        /// <returns>The challenge that was created</returns>
        [Post("/players/v2/competitions/rounds/challenges")]
        Task<ResponseWrapper<Challenge>> CreateSideGameChallengeAsync([Body]CreateCasualPlaySideGameChallengeRequest request);

        /// <summary>
        /// Creates Side Game Challenge Stake
        /// </summary>
        /// <param name="challengeId">Challenge id</param>
        /// <param name="request">The information for the challenge stake</param>
        [Post("/players/v2/competitions/rounds/challenges/{challengeId}/stakes")]
        Task<EmptyResponse> CreateSideGameChallengeStakeAsync(int challengeId, [Body]CreateSideGameChallengeStakeRequest request);
        
        /// <summary>
        /// Creates a BuyIn for the calling player, options to buy in for another target player.
        /// </summary>
        /// <param name="challengeId">Challenge Id</param>
        /// <param name="request">The challenge buy in request</param>
        /// <returns></returns>
        [Post("/players/v2/competitions/rounds/challenges/{challengeId}/buyIn")]
        Task<EmptyResponse> CreateSideGameChallengeBuyInAsync(int challengeId, [Body]BuyInChallengeStakesRequest request);

        /// <summary>
        /// Dismisses an invite to a Side Game Challenge
        /// </summary>
        /// <param name="challengeId">Id of the Challenge</param>
        /// <param name="request">The invites to dismiss</param>
        [Post("/players/v2/competitions/rounds/challenges/{challengeId}/dismiss")]
        Task<EmptyResponse> DismissSideGameChallengeStakesAsync(int challengeId, [Body]DismissChallengeStakesRequest request);
    }
}
