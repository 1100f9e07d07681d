using System.Threading.Tasks;

namespace CyleRa.Compete.Services.RemoteConfig
{
    /// <summary>
    /// Runs the platform's remote config initialization once, when a value is first needed; every
    /// reader waits for that one run.
    /// </summary>
    public abstract class BaseRemoteConfigService
    {
        private readonly object initializeLock = new object();
        private Task initializeTask;

        protected abstract Task InitializeRemoteConfigAsync();

        protected Task WaitUntilInitializedAsync()
        {
            lock (initializeLock)
            {
                return initializeTask ??= InitializeRemoteConfigAsync();
            }
        }
    }
}
