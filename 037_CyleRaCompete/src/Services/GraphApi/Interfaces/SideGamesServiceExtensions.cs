/*
 * Loads several side games by id at the same time and returns them as one list.
 */
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.SideGame;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CyleRa.Compete.Services.GraphApi.Interfaces
{
    public static class SideGamesServiceExtensions
    {
        public static async Task<IList<CasualPlaySideGameDetail>> GetSideGamesAsync(this ISideGamesService sideGamesService, IList<long> sideGameIds)
        {
            // Select only builds the sequence; Task.WhenAll enumerates it, starting one
            // GetSideGameAsync call per id before any of them is awaited.
            var sideGames = sideGameIds.Select(x => sideGamesService?.GetSideGameAsync(x));

            // WhenAll keeps the order of the ids, so result[i] belongs to sideGameIds[i].
            var result = await Task.WhenAll(sideGames);

            return result?.ToList();
        }
    }
}
