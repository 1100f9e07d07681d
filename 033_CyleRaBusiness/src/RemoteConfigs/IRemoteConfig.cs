/*
 * Contract for an item that can reload its value from the remote source.
 */
namespace CyleRa.Business.RemoteConfigs
{
        public interface IRemoteConfig
        {
                void Refresh();
        }
}
