using System.Threading.Tasks;

namespace CyleRa.CoursePlay.Service
{
    /// <summary>
    /// The scoring backend's "/rounds" resource.
    /// </summary>
    public interface IScoringRoundApi
    {
        Task<PagedList<RoundData>> GetRoundsAsync(string filter, int? limit = null, int? offset = null, string hideRelations = null);

        Task<RoundData> GetRoundAsync(int roundId);

        Task<RoundData> CreateRoundAsync(RoundData round);

        Task DeleteRoundAsync(int roundId);
    }
}
