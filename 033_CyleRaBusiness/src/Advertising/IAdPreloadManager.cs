/*
 * Contract for preloading one ad unit with string parameters, reporting success.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CyleRa.Business.Advertising
{
    public interface IAdPreloadManager
    {
        Task<bool> PreloadAdAsync(string adUnit, Dictionary<string, string> adParameters);
    }
}
