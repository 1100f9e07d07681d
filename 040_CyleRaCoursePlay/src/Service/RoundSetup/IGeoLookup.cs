using System.Threading.Tasks;
using CyleRa.Mobile.Models;

namespace CyleRa.CoursePlay.Service.RoundSetup {
    /// <summary>
    /// Looks up places matching a typed query for the round setup course search.
    /// </summary>
    public interface IGeoLookup {

        Task<GeoSearchResponse> LookupAsync(string query);
    }
}
