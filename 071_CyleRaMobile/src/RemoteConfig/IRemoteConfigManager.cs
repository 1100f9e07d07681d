/*
 * Config store contract: the built-in version and config, plus loading and saving a cached copy.
 */
using System.Threading.Tasks;

namespace CyleRa.Mobile.RemoteConfig
{
    public interface IRemoteConfigManager<T>
    {
        string ConfigVersion { get; }

        VersionedConfig<T> StaticConfig { get; }

        Task<VersionedConfig<T>> LoadSavedConfigAsync();

        Task SaveConfigAsync(VersionedConfig<T> configData);
    }
}
