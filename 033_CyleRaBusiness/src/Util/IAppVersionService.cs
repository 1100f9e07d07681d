/*
 * Declares app name, version and platform values, plus reading and clearing a cached app version
 * given the current one.
 */
using System.Threading.Tasks;

namespace CyleRa.Business.Util
{
    public interface IAppVersionService
    {
        string AppName { get; }
        string Version { get; } 
        string Platform { get; }
        string AppNameAndVersion { get; }
        Task<string> GetCachedAppVersionAsync();
        Task ClearAppVersionCacheAsync(string currentVersion);
    }
}
