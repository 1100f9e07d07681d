/*
 * Exposes the side game challenge endpoints of an injected API client. Each call goes through the
 * inherited GetHttpRequestResult helper, and the result is returned or, for void operations,
 * awaited and dropped. Nothing is cached between calls; the only state is the client set in the
 * constructor.
 */
using System;
using System.Threading.Tasks;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.Services.GraphApi.Refit;
using CyleRa.Services.Graph.Abstractions.V2.Contracts.Scoring;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.Challenges;

namespace CyleRa.Compete.Services.GraphApi.Services
{
    public class SideGameChallengesService : BaseGraphService, ISideGameChallengesService
    {
        protected ISideGameChallengesApi SideGameChallengesApi { get; }

        public SideGameChallengesService(ISideGameChallengesApi sideGameChallengesApi)
        {
            // Null is rejected at construction, so every later call can use the client without
            // checking it.
            SideGameChallengesApi = sideGameChallengesApi ?? throw new ArgumentNullException(nameof(sideGameChallengesApi));
        }

        public async Task<Challenge> GetSideGameChallengeAsync(int challengeId)
        {
            var result = await GetHttpRequestResult(async () => await SideGameChallengesApi.GetSideGameChallengeAsync(challengeId));
            return result;
        }

        /// <summary>
        /// Overload of the id lookup that finds a challenge from its type together with a reference
        /// id, rather than from the challenge's own id.
        /// </summary>
        public async Task<Challenge> GetSideGameChallengeAsync(ChallengeType challengeType, int referenceId)
        {
            // The enum is sent as its underlying int value, so renumbering ChallengeType members
            // would change which challenges the API matches. For example, a member with value 2 is
            // always sent as 2, whatever it is named.
            var result = await GetHttpRequestResult(async () => await SideGameChallengesApi.GetSideGameChallengeByReferenceAsync((int)challengeType, referenceId));
            return result;
        }

        public async Task DeleteSideGameChallengeAsync(int challengeId)
        {
            await GetHttpRequestResult(async () => await SideGameChallengesApi.DeleteSideGameChallengeAsync(challengeId));
        }

        public async Task<Challenge> CreateSideGameChallengeAsync(CreateCasualPlaySideGameChallengeRequest request)
        {
            var result = await GetHttpRequestResult(async () => await SideGameChallengesApi.CreateSideGameChallengeAsync(request));
            return result;
        }

        public async Task CreateSideGameChallengeStakeAsync(int challengeId, CreateSideGameChallengeStakeRequest request)
        {
            // The stake, buy-in and dismiss calls return nothing to the caller. Whatever the
            // client yields is awaited through the helper and then discarded.
            await GetHttpRequestResult(async () => await SideGameChallengesApi.CreateSideGameChallengeStakeAsync(challengeId, request));
        }

        public async Task CreateSideGameChallengeBuyInAsync(int challengeId, BuyInChallengeStakesRequest request)
        {
            await GetHttpRequestResult(async () => await SideGameChallengesApi.CreateSideGameChallengeBuyInAsync(challengeId, request));
        }

        public async Task DismissSideGameChallengeStakesAsync(int challengeId, DismissChallengeStakesRequest request)
        {
            await GetHttpRequestResult(async () => await SideGameChallengesApi.DismissSideGameChallengeStakesAsync(challengeId, request));
        }
    }
}
