/*
 * Drives app startup as a set of rules over the app state and flags held by the state manager.
 * Initialize registers conditional tasks with the state coordinator, then sets the Initializing
 * state and startup flag that set them off. Module setup runs first, then the upgrade check and
 * the Firebase and AWS remote configs run in parallel, and each result becomes flags that are
 * OR-ed into the state. Flag combinations then pick the outcome: Initialized, ForceUpgrade,
 * InitializationError, or a remote-config failure callback. After that callback,
 * RetryInitializeRemoteConfigsAsync reloads only the configs not yet loaded.
 */
using Cylera.Mobile.Force.Upgrade.Model;
using CyleRa.Business.Application.CyleRa.Interfaces;
using CyleRa.Business.Application.CyleRa.Models;
using CyleRa.Business.Application.Shared.Interfaces;
using CyleRa.Business.Application.Shared.Models;
using CyleRa.Business.AppDebug.DeveloperMode;
using CyleRa.Business.Service;
using CyleRa.Business.Services.AppConfig;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace CyleRa.Business.Application.CyleRa.Services
{
    public class AppStateCoordinator : IAppStateCoordinator, IDisposable
    {
        /// <summary>
        /// Guards Initialize so events are subscribed and coordinator tasks registered only once
        /// per instance.
        /// </summary>
        private bool _initialized;
        /// <summary>
        /// Upgrade message from the latest check; null when the check found no upgrade or has not
        /// run yet.
        /// </summary>
        private BaseUpgradeMessage _forceUpgrade;
        protected readonly IAppRetryService _appRetryService;

        public Action OnInitializeSucceeded { get; set; }
        public Action OnInitializeFailed { get; set; }
        public Action OnLoadRemoteConfigsFailed { get; set; }

        /// <summary>
        /// Each of these properties looks the service up in Locator on every access and throws
        /// ArgumentNullException instead of returning null.
        /// </summary>
        public IStateManager StateManager => Locator.Get<IStateManager>() ?? throw new ArgumentNullException(nameof(IStateManager));
        public IStateCoordinator StateCoordinator => Locator.Get<IStateCoordinator>() ?? throw new ArgumentNullException(nameof(IStateCoordinator));
        protected IAppInitializationService AppInitializationService => Locator.Get<IAppInitializationService>() ?? throw new ArgumentNullException(nameof(IAppInitializationService));
        protected IForceUpgrade ForceUpgradeService => Locator.Get<IForceUpgrade>() ?? throw new ArgumentNullException(nameof(IForceUpgrade));
        protected IAppStateLogger AppStateLogger => Locator.Get<IAppStateLogger>() ?? throw new ArgumentNullException(nameof(IAppStateLogger));
        protected IAnalyticsDebugLogsService DebugLogsService => Locator.Get<IAnalyticsDebugLogsService>() ?? throw new ArgumentNullException(nameof(IAnalyticsDebugLogsService));
        protected IModuleRemoteConfigService ModuleRemoteConfigService => Locator.Get<IModuleRemoteConfigService>() ?? throw new ArgumentNullException(nameof(IModuleRemoteConfigService));

        public AppStateCoordinator(IAppRetryService appRetryService)
        {
            _appRetryService = appRetryService ?? throw new ArgumentNullException(nameof(appRetryService));
        }

        /// <summary>
        /// A second call returns at once. Tasks are registered before the state becomes
        /// Initializing, so the conditions that wait on Initializing are in place when it is set.
        /// </summary>
        public virtual void Initialize()
        {
            // avoid over-subscribing

            if (_initialized)
            {
                return;
            }

            SubscribeEvents();
            InitializeApplicationTasks();

            _initialized = true;

            // start app initialization
            StateManager.SetAppState(AppState.Initializing);
            StateManager.SetAppFlags(AppFlags.AppStartup);
        }

        public virtual void InitializeReadyState()
        {
            StateManager.SetAppState(AppState.Ready);
        }

        /// <summary>
        /// Clears both failure flags, then reloads both sources in parallel with force false. A
        /// source already flagged initialized returns its flag at once, so only a failed source is
        /// loaded again. Example: Firebase loaded and AWS failed, so only AWS is retried; on
        /// success the flags gain AwsConfigsInitialized and the Initialized rule can match.
        /// </summary>
        public virtual async Task RetryInitializeRemoteConfigsAsync()
        {
            // remove all remote configs failure flags if any
            StateManager.RemoveAppFlags(AppFlags.FirebaseConfigsFailed | AppFlags.AwsConfigsFailed);

            // initialize the remote configs that are not initialized yet
            var remoteConfigsResults = await Task.WhenAll(
                InitializeFirebaseRemoteConfigsAsync(false),
                InitializeAwsRemoteConfigsAsync(false)
            );

            // initialize app flags with all values
            var completedFlag = CombineAppFlags(remoteConfigsResults);

            // add app flags to state manager
            StateManager.AddAppFlags(completedFlag);
        }

        /// <summary>
        /// The debug log service is started here, so it is set up once along with the
        /// subscriptions.
        /// </summary>
        protected virtual void SubscribeEvents()
        {
            if (ForceUpgradeService != null)
            {
                ForceUpgradeService.VersionUpgradeDismissed += VersionUpgradeDismissed;
            }

            AppStateLogger.SubscribeEvents();
            DebugLogsService.Initialize();
        }

        protected virtual void UnSubscribeEvents()
        {
            if (ForceUpgradeService.VersionUpgradeDismissed != null)
            {
                ForceUpgradeService.VersionUpgradeDismissed -= VersionUpgradeDismissed;
            }
            AppStateLogger?.UnSubscribeEvents();
            ModuleRemoteConfigService?.UnsubscribeEvents();
        }

        /// <summary>
        /// When an upgrade was presented, this flag is what the Initialized rule waits for.
        /// </summary>
        protected virtual void VersionUpgradeDismissed(object sender, EventArgs e)
        {
            StateManager.AddAppFlags(AppFlags.AppUpgradeCheckCompleted);
        }

        /// <summary>
        /// Each rule runs its task when the current state and flags meet the builder's conditions.
        /// The remote-config error rule alone uses RunAnytimeWhenAsync instead of RunOnceWhen.
        /// </summary>
        protected virtual void InitializeApplicationTasks()
        {
            StateCoordinator.RunOnceWhen(InitializeModulesAsync, builder =>
             {
                 builder.WithAppState(AppState.Initializing);
             }, $"{nameof(InitializeModulesAsync)}");

            // Waits for AppModulesInitialized, so services start only after InitializeModulesAsync
            // succeeds.
            StateCoordinator.RunOnceWhen(InitializeServicesAsync, builder =>
            {
                builder.WithAppState(AppState.Initializing)
                .WithAppFlags(AppFlags.AppModulesInitialized);
            }, $"{nameof(InitializeServicesAsync)}");

            StateCoordinator.RunOnceWhen(TransitionToForceUpgradeRequiredState, builder =>
            {
                builder.WithAppFlags(AppFlags.AppUpgradeForceUpgradeAvailable);
            }, $"{nameof(TransitionToForceUpgradeRequiredState)}");

            // Module failure leads to the error state whatever the current app state is.
            StateCoordinator.RunOnceWhen(TransitionToInitializationErrorState, builder =>
            {
                builder.WithAppFlags(appFlags => appFlags.HasFlag(AppFlags.AppModulesFailed));
            }, $"{nameof(TransitionToInitializationErrorState)}");

            StateCoordinator.RunAnytimeWhenAsync(TransitionToLoadRemoteConfigsErrorState, builder =>
            {
                builder.WithAppState(AppState.Initializing)
                .WithAppFlags(appFlags => appFlags.HasFlag(AppFlags.AwsConfigsFailed) || appFlags.HasFlag(AppFlags.FirebaseConfigsFailed));
            }, $"{nameof(TransitionToLoadRemoteConfigsErrorState)}");

            // Needs both configs loaded and the upgrade check completed with no forced upgrade. A
            // forced upgrade goes to the ForceUpgrade rule above instead.
            StateCoordinator.RunOnceWhen(TransitionToInitializedState, builder =>
            {
                builder.WithAppState(AppState.Initializing)
                .WithAppFlags(appFlags =>
                    appFlags.HasFlag(AppFlags.AwsConfigsInitialized) &&
                    appFlags.HasFlag(AppFlags.FirebaseConfigsInitialized) &&
                    appFlags.HasFlag(AppFlags.AppUpgradeCheckCompleted) &&
                    !appFlags.HasFlag(AppFlags.AppUpgradeForceUpgradeAvailable));
            }, $"{nameof(TransitionToInitializedState)}");

            // Module configs depend only on the Firebase configs, so they can start before the AWS
            // configs finish.
            StateCoordinator.RunOnceWhen(InitializeAppModuleConfigs, builder =>
            {
                builder.WithAppState(AppState.Initializing)
                .WithAppFlags(AppFlags.FirebaseConfigsInitialized);
            }, $"{nameof(InitializeAppModuleConfigs)}");
        }

        protected virtual Task TransitionToInitializedState()
        {
            StateManager.SetAppState(AppState.Initialized);
            OnInitializeSucceeded?.Invoke();
            return Task.CompletedTask;
        }

        protected Task TransitionToInitializationErrorState()
        {
            StateManager.SetAppState(AppState.InitializationError);
            OnInitializeFailed?.Invoke();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Only raises the callback; the state stays Initializing, so a later retry can still meet
        /// the Initialized rule.
        /// </summary>
        protected Task TransitionToLoadRemoteConfigsErrorState()
        {
            OnLoadRemoteConfigsFailed?.Invoke();
            return Task.CompletedTask;
        }

        protected virtual Task TransitionToForceUpgradeRequiredState()
        {
            StateManager.SetAppState(AppState.ForceUpgrade);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Exceptions are logged and turned into AppModulesFailed rather than rethrown, so failure
        /// is signalled only through the flags.
        /// </summary>
        protected virtual async Task InitializeModulesAsync()
        {
            try
            {
                await AppInitializationService.InitializeModulesAsync();
                StateManager.SetAppFlags(AppFlags.AppModulesInitialized);
            }
            catch (Exception ex)
            {
                ExceptionService.LogException(ex, nameof(AppStateCoordinator), nameof(InitializeModulesAsync));
                StateManager.AddAppFlags(AppFlags.AppModulesFailed);
            }
        }

        /// <summary>
        /// The three tasks run concurrently, and each catches its own errors and returns a flag, so
        /// WhenAll yields all three results. Example: AppUpgradeCheckCompleted,
        /// FirebaseConfigsInitialized and AwsConfigsFailed combine into one value with all three
        /// bits. That fires the remote-config error rule and holds back Initialized.
        /// </summary>
        protected virtual async Task InitializeServicesAsync()
        {
            // initialize any services/tasks that are not tied to prior services/tasks
            var results = await Task.WhenAll(
                InitializeForceUpgradeServiceAsync(),
                InitializeFirebaseRemoteConfigsAsync(),
                InitializeAwsRemoteConfigsAsync()
            );

            var completedFlag = CombineAppFlags(results);

            StateManager.AddAppFlags(completedFlag);
        }

        /// <summary>
        /// With force true, the startup path, it always loads; with false it skips loading when
        /// FirebaseConfigsInitialized is already set. Attempts go through ExecuteRetryAsync, and an
        /// exception that escapes it is logged and turned into the failure flag.
        /// </summary>
        protected virtual async Task<AppFlags> InitializeFirebaseRemoteConfigsAsync(bool force = true)
        {
            if (!force && StateManager.CurrentAppFlags.HasFlag(AppFlags.FirebaseConfigsInitialized))
            {
                return AppFlags.FirebaseConfigsInitialized;
            }

            try
            {
                return await ExecuteRetryAsync(nameof(InitializeFirebaseRemoteConfigsAsync), async token =>
                {
                    await AppInitializationService.InitializeFirebaseRemoteConfigsAsync();
                    return AppFlags.FirebaseConfigsInitialized;
                });
            }
            catch (Exception ex)
            {
                ExceptionService.LogException(ex, nameof(AppStateCoordinator), nameof(InitializeFirebaseRemoteConfigsAsync));
                return AppFlags.FirebaseConfigsFailed;
            }
        }

        /// <summary>
        /// Same pattern as the Firebase method, using the AWS flags.
        /// </summary>
        protected virtual async Task<AppFlags> InitializeAwsRemoteConfigsAsync(bool force = true)
        {
            if (!force && StateManager.CurrentAppFlags.HasFlag(AppFlags.AwsConfigsInitialized))
            {
                return AppFlags.AwsConfigsInitialized;
            }

            try
            {
                return await ExecuteRetryAsync(nameof(InitializeAwsRemoteConfigsAsync), async token =>
                {
                    await AppInitializationService.InitializeAwsRemoteConfigsAsync();
                    return AppFlags.AwsConfigsInitialized;
                });
            }
            catch (Exception ex)
            {
                ExceptionService.LogException(ex, nameof(AppStateCoordinator), nameof(InitializeAwsRemoteConfigsAsync));
                return AppFlags.AwsConfigsFailed;
            }
        }

        /// <summary>
        /// No upgrade gives AppUpgradeCheckCompleted, and a forced upgrade gives only
        /// AppUpgradeForceUpgradeAvailable. An optional upgrade gives
        /// AppUpgradeOptionalUpgradeAvailable, plus AppUpgradeCheckCompleted only when
        /// PresentVersionUpgrade returns false for an UpgradeMessage. Otherwise completion waits
        /// for the VersionUpgradeDismissed handler.
        /// </summary>
        protected virtual async Task<AppFlags> InitializeForceUpgradeServiceAsync()
        {
            try
            {
                // check for upgrade
                _forceUpgrade = await ForceUpgradeService.GetVersionUpgradeAsync();

                // no upgrade, return complete
                if (_forceUpgrade == null)
                {
                    return AppFlags.AppUpgradeCheckCompleted;
                }

                // get flags for force or optional upgrade
                var flags = GetUpgradeFlags(_forceUpgrade);

                // present upgrade if any
                if (!ForceUpgradeService.PresentVersionUpgrade(_forceUpgrade) && _forceUpgrade is UpgradeMessage)
                {
                    flags |= AppFlags.AppUpgradeCheckCompleted;
                }

                return flags;
            }
            catch (Exception ex)
            {
                // Returning both failed and completed keeps a failed check from holding back the
                // Initialized rule.
                ExceptionService.LogException(ex, nameof(AppStateCoordinator), nameof(InitializeForceUpgradeServiceAsync));
                // let upgrade start in background if one triggers at a later point, such as a new page display
                return AppFlags.AppUpgradeCheckFailed | AppFlags.AppUpgradeCheckCompleted;
            }
        }

        /// <summary>
        /// Uses the caller's retry handler or falls back to OnRetryException. It asks the retry
        /// service for a policy named after methodName with three retry attempts, then runs the
        /// action with the given token.
        /// </summary>
        protected virtual async Task<TResult> ExecuteRetryAsync<TResult>(string methodName, Func<CancellationToken, Task<TResult>> action, Action<string, Exception, int> onRetryException = null, CancellationToken cancellationToken = default)
        {
            if (string.IsNullOrWhiteSpace(methodName))
            {
                throw new ArgumentNullException(nameof(methodName));
            }
            if (action == null)
            {
                throw new ArgumentNullException(nameof(action));
            }

            var retryExceptionHandler = onRetryException ?? OnRetryException;
            var retryPolicy = _appRetryService.GetAsyncRetryPolicy(methodName, maxRetryAttempts: 3, onRetry: retryExceptionHandler);
            return await retryPolicy.ExecuteAsync(async token =>
            {
                return await action(token);
            }, cancellationToken);
        }

        /// <summary>
        /// Wraps each retried exception with its attempt number, so the log shows which attempt
        /// failed.
        /// </summary>
        protected virtual void OnRetryException(string methodName, Exception exception, int retryAttempt)
        {
            ExceptionService.LogException(new AppConfigRetryException(exception, retryAttempt), nameof(AppStateCoordinator), $"{methodName}");
        }

        protected virtual Task InitializeAppModuleConfigs()
        {
            ModuleRemoteConfigService.Initialize();
            ModuleRemoteConfigService.SubscribeEvents();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Any message that is not a ForceUpgradeMessage counts as optional.
        /// </summary>
        protected virtual AppFlags GetUpgradeFlags(BaseUpgradeMessage upgradeMessage)
        {
            if (upgradeMessage is ForceUpgradeMessage)
            {
                return AppFlags.AppUpgradeForceUpgradeAvailable;
            }
            return AppFlags.AppUpgradeOptionalUpgradeAvailable;
        }

        /// <summary>
        /// ORs all results together. Aggregate without a seed throws on an empty array, so callers
        /// must pass at least one flag. Example: AwsConfigsInitialized and FirebaseConfigsFailed
        /// give one value with both bits set.
        /// </summary>
        protected virtual AppFlags CombineAppFlags(AppFlags[] results)
        {
            return results.Aggregate((current, flag) => current | flag);
        }

        /// <summary>
        /// Undoes the subscriptions made in SubscribeEvents and by InitializeAppModuleConfigs.
        /// </summary>
        public void Dispose()
        {
            UnSubscribeEvents();
        }
    }
}
