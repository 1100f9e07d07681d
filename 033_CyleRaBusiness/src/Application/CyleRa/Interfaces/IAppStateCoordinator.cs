using System;
using System.Threading;
using System.Threading.Tasks;
using Cylera.Mobile.Force.Upgrade.Model;
using CyleRa.Business.Application.Shared.Interfaces;
using Polly.Retry;

namespace CyleRa.Business.Application.CyleRa.Interfaces
{
    public interface IAppStateCoordinator
    {
        IStateManager StateManager { get; }
        IStateCoordinator StateCoordinator { get; }

        void Initialize();
        void InitializeReadyState();
        Task RetryInitializeRemoteConfigsAsync();
    }

    /// <summary>
    /// The start work the coordinator runs: the modules, then the two remote configurations.
    /// </summary>
    public interface IAppInitializationService
    {
        Task InitializeModulesAsync();
        Task InitializeFirebaseRemoteConfigsAsync();
        Task InitializeAwsRemoteConfigsAsync();
    }

    public interface IForceUpgrade
    {
        EventHandler VersionUpgradeDismissed { get; set; }

        Task<BaseUpgradeMessage> GetVersionUpgradeAsync();

        /// <summary>
        /// False when the message was not shown.
        /// </summary>
        bool PresentVersionUpgrade(BaseUpgradeMessage upgradeMessage);
    }

    public interface IAppStateLogger
    {
        void SubscribeEvents();
        void UnSubscribeEvents();
    }

    public interface IModuleRemoteConfigService
    {
        void Initialize();
        void SubscribeEvents();
        void UnsubscribeEvents();
    }

    public interface IAppRetryService
    {
        AsyncRetryPolicy GetAsyncRetryPolicy(string methodName, int maxRetryAttempts, Action<string, Exception, int> onRetry);
    }
}
