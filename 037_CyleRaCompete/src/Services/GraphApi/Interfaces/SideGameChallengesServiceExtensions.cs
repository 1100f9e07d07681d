/*
 * Turns a side game challenge into the request bodies that accept or dismiss all of its stakes.
 * Both methods work on every stake in challenge.Stakes and send them under the challenge's
 * ChallengeId. Accepting builds one buy-in per stake from the stake's id and amount. Dismissing
 * sends only the stake ids.
 */
using CyleRa.Services.Graph.Abstractions.V2.Contracts.Scoring;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.Challenges;
using System.Linq;
using System.Threading.Tasks;

namespace CyleRa.Compete.Services.GraphApi.Interfaces
{
    public static class SideGameChallengesServiceExtensions
    {
        public static async Task AcceptSideGameChallengeStakesAsync(this ISideGameChallengesService challengesService, Challenge challenge)
        {
            // Each buy-in amount is a Money in the challenge's Currency, so all stakes share one
            // currency. For example, a stake with BuyInAmount 5 in a challenge priced in one
            // currency is sent as 5 of that currency.
            var challengeStakeBuyIns = challenge?.Stakes?.Select(x => new ChallengeStakeBuyIn
            {
                ChallengeStakeId = x.ChallengeStakeId,
                BuyInAmount = new Golf.Abstractions.Models.Money.Money(challenge.Currency, x.BuyInAmount)
            }).ToList();
            var request = new BuyInChallengeStakesRequest { ChallengeStakeBuyIns = challengeStakeBuyIns };

            await challengesService.CreateSideGameChallengeBuyInAsync(challenge.ChallengeId, request);
        }

        public static async Task DismissSideGameChallengeStakesAsync(this ISideGameChallengesService challengesService, Challenge challenge)
        {
            // Every stake is dismissed at once; there is no way here to pick a subset.
            var challengeStakeIds = challenge?.Stakes?.Select(x => x.ChallengeStakeId).ToList();
            var request = new DismissChallengeStakesRequest { ChallengeStakeIds = challengeStakeIds };

            await challengesService.DismissSideGameChallengeStakesAsync(challenge.ChallengeId, request);
        }
    }
}
