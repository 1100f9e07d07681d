/*
 * Exposes the current config data and a single refresh entry point.
 */
namespace CyleRa.Business.RemoteConfigs
{
        public interface IRemoteConfigService
        {
                RemoteConfigData Config { get; }
                void Refresh();
        }
}
