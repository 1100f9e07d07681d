/*
 * Contract for fetching remote values and reading them by type, with a caller-supplied fallback.
 */
using System.Threading.Tasks;

namespace CyleRa.Business.RemoteConfigs
{
        public interface IFirebaseRemoteConfigService
        {
                Task<bool> FetchAndActivateAsync(long minimumFetchIntervalInSeconds = 60 );
                T GetValue<T>(string key, T defaultValue = default );

        }
}
