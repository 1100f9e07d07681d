/*
 * Supplies the side games of one round game to the base side games provider, fetching entries
 * again through the side games service where needed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.Services.ScoringEngine.Models;
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;
using CyleRa.Services.Graph.Abstractions.V2.Contracts.Scoring;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.SideGame;

namespace CyleRa.Compete.Services.CoursePlay.Providers
{
    public class RoundGameSideGamesProvider : BaseRoundSideGamesProvider
    {
        protected RoundGame RoundGame { get; }

        public RoundGameSideGamesProvider(ISideGamesService sideGamesService, RoundGame roundGame)
            : base(sideGamesService)
        {
            RoundGame = roundGame ?? throw new ArgumentNullException(nameof(roundGame));
        }

        protected override async Task<IList<CasualPlaySideGameDetail>> GetSideGames()
        {
            // When the round game has no side game list, the result is null rather than an empty
            // list.
            if (RoundGame.SideGames != null)
            {
                // Entries with no Challenges are returned as they are, while entries that have
                // Challenges are fetched again by their CasualPlaySideGameId. The fetches run
                // concurrently, and Task.WhenAll keeps the original order in its result.
                IEnumerable<Task<CasualPlaySideGameDetail>> getSideGameTasks = RoundGame
                    .SideGames?
                    .Select(x => x.Challenges == null
                        ? Task.FromResult(x)
                        : SideGamesService.GetSideGameAsync(x.CasualPlaySideGameId)
                    );
                var sideGames = await Task.WhenAll(getSideGameTasks);
                return sideGames?.ToList();
            }
            return null;
        }
    }
}
