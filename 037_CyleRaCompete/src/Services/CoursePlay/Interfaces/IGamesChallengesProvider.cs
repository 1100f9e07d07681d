/*
 * Fetches a round's side games as one GamesChallenges value, asynchronously.
 */
using System.Threading.Tasks;
using CyleRa.Compete.Services.CoursePlay.Models;

namespace CyleRa.Compete.Services.CoursePlay.Interfaces
{
    public interface IGamesChallengesProvider
    {
        Task<GamesChallenges> GetRoundSideGames();
    }
}
