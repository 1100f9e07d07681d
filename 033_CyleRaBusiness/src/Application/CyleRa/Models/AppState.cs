using System;

namespace CyleRa.Business.Application.CyleRa.Models
{
    /// <summary>
    /// Where the app is in its start.
    /// </summary>
    public enum AppState
    {
        None,
        Initializing,
        Initialized,
        InitializationError,
        ForceUpgrade,
        Ready
    }

    /// <summary>
    /// What the start has done so far; several can be set at once.
    /// </summary>
    [Flags]
    public enum AppFlags
    {
        None = 0,
        AppStartup = 1 << 0,
        AppModulesInitialized = 1 << 1,
        AppModulesFailed = 1 << 2,
        FirebaseConfigsInitialized = 1 << 3,
        FirebaseConfigsFailed = 1 << 4,
        AwsConfigsInitialized = 1 << 5,
        AwsConfigsFailed = 1 << 6,
        AppUpgradeCheckCompleted = 1 << 7,
        AppUpgradeCheckFailed = 1 << 8,
        AppUpgradeForceUpgradeAvailable = 1 << 9,
        AppUpgradeOptionalUpgradeAvailable = 1 << 10
    }

    /// <summary>
    /// Whether a golfer is signed in.
    /// </summary>
    public enum UserState
    {
        None,
        Guest,
        Authenticated
    }
}
