/*
 * Adds two things to the round scoring cache: the current hole number, which may be null, and the
 * round settings. Both are read and written asynchronously.
 */
using System.Threading.Tasks;
using CyleRa.Compete.Services.CoursePlay.Models;
using CyleRa.Compete.Services.ScoringEngine.Interfaces;

namespace CyleRa.Compete.Services.CoursePlay.Interfaces
{
    public interface ICompeteRoundScoringCache : IRoundScoringCache
    {
        Task<int?> GetCurrentHoleNumber();
        Task SetCurrentHoleNumber(int? holeNumber);

        Task<RoundSettings> GetRoundSettings();
        Task SetRoundSettings(RoundSettings settings);
    }
}
