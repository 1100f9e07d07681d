/*
 * Decides whether the running app must or may upgrade. CheckForVersionUpgradeAsync calls
 * LoadConfig, which refreshes the persisted ignored version and reads the provider's configuration
 * through Akavache's in-memory cache. It then compares versions to return a ForceUpgradeMessage,
 * an UpgradeMessage or null. The fields cached and ignoredVersion carry state between these steps,
 * and declining an optional prompt persists its version as ignored.
 */
using System;

namespace Cylera.Mobile.Force.Upgrade.Business.Services
{
using Models;
using Akavache;
using System.Threading.Tasks;
using System.Reactive.Linq;

public class AppVersionUpgradeService : IAppVersionUpgradeService
{
    readonly IAppVersionServiceProvider appVersionProvider;
    public event EventHandler<AppVersionEventArgs> AppVersionLoaded;
    public int ScheduleHoursFrecuency { get; set; } = 12;
    const string AppVersionConfigKey = "AppVersionConfigKey";
    const string IgnoreVersionKey = "IgnoreVersionKey";
    AppVersion cached;
    string ignoredVersion;
    bool isBusy;

    public AppVersionUpgradeService(IAppVersionServiceProvider api)
    {
        this.appVersionProvider = api;
    }

    public async Task<BaseUpgradeMessage> CheckForVersionUpgradeAsync(string currentVersion)
    {
        // A call made while another is still running returns null at once instead of waiting.
        if(isBusy)
            return null;

        BaseUpgradeMessage message = null;
        isBusy = true;

        try{
            bool upgradeNeeded = false;
            bool forceUpgradeNeeded = false;

            await LoadConfig();

            // Precedence: no config means no prompt, and the ForceUpgrade flag forces one without
            // comparing versions. Otherwise NeedToUpgrade decides and sets the forced flag itself.
            if(cached == null){
                forceUpgradeNeeded = false;
                upgradeNeeded = false;
            }else if(cached.ForceUpgrade){
                forceUpgradeNeeded = true;
                upgradeNeeded = true;
            }else if(NeedToUpgrade(currentVersion, cached.CurrentVersion, cached.MinRequiredVersion, out forceUpgradeNeeded)){ //The current app version is older the Config version at backend. We "could" need to upgrade.
                // A newer optional version prompts only if it is not the one the user last
                // declined.
                upgradeNeeded = cached.CurrentVersion != ignoredVersion;
            }

            if(forceUpgradeNeeded)
            {
                message = new ForceUpgradeMessage(cached.ForcedUpgradeMessageTitle, cached.ForcedUpgradeMessageSubTitle, cached.ForcedUpgradeMessage,
                                                 cached.ForcedUpgradeAcceptButtonTitle,
                                                 cached.AppStoreUrl, cached.DirectAppStoreUrl);
            }
            else if(upgradeNeeded){ //Upgrade the app
                // The update button reuses ForcedUpgradeAcceptButtonTitle; the cancel callback
                // runs IgnoreThisVersion on the thread pool without awaiting it.
                message = new UpgradeMessage(cached.UpgradeMessageTitle, cached.UpgradeMessageSubTitle, cached.UpgradeMessage,
                                            cached.ForcedUpgradeAcceptButtonTitle,
                                            cached.AppStoreUrl, cached.DirectAppStoreUrl,
                                            cached.ForcedUpgradeCancelButtonTitle, () => Task.Run(IgnoreThisVersion));
            }


        }catch{ }

        // Any exception above, for example from a null or unparsable version string, is swallowed
        // so message stays null; the busy flag is cleared either way.
        isBusy = false;
        return message;
    }

    protected virtual async Task LoadConfig(){
        cached = null;

        await LoadIgnoredVersion();

        // The fetch delegate runs only when the key is missing or expired; the entry expires
        // ScheduleHoursFrecuency hours from now, 12 by default.
        cached = await BlobCache.InMemory.GetOrFetchObject<AppVersion>(AppVersionConfigKey,
                                                                       GetAppVersionConfiguration,
                                                                       DateTimeOffset.Now.AddHours(ScheduleHoursFrecuency));

        if(cached != null){
            AppVersionLoaded?.Invoke(this, new AppVersionEventArgs(cached));
        }
        else{ //Invalidate cache to update next time!
            await BlobCache.InMemory.InvalidateObject<AppVersion>(AppVersionConfigKey);
        }
    }

     protected virtual async Task<AppVersion> GetAppVersionConfiguration()
    {
        AppVersion config = null;

        try{
            config = await appVersionProvider.GetAppVersionConfiguration();

            // Clears the stored ignored version when the new version differs from it or an upgrade
            // is forced; a null config also clears it, because the fallback is true.
            if(config?.CurrentVersion != ignoredVersion || (config?.ForceUpgrade ?? true))
            {
                await LoadIgnoredVersion(true);
            }

            return config;
        }
        catch{}

        return null;
    }

    protected virtual async Task LoadIgnoredVersion(bool reset = false)
    {
        if (reset)
        {
            await BlobCache.LocalMachine.InvalidateObject<string>(IgnoreVersionKey);
        }

        // Reads the persistent LocalMachine cache and stores null when no entry exists, so
        // ignoredVersion stays null until a version is declined.
        ignoredVersion = await BlobCache.LocalMachine.GetOrCreateObject<string>(IgnoreVersionKey, () => null);
    }

    protected virtual async Task IgnoreThisVersion() 
    {
        ignoredVersion = this.cached.CurrentVersion;
        await BlobCache.LocalMachine.InvalidateObject<string>(IgnoreVersionKey);
        // The entry expires after VersionUpgradeHoursDelay hours, so the declined version prompts
        // again afterwards; Flush persists it.
        await BlobCache.LocalMachine.InsertObject(IgnoreVersionKey, ignoredVersion, DateTimeOffset.Now.AddHours(this.cached.VersionUpgradeHoursDelay));
        await BlobCache.LocalMachine.Flush();
    }

    protected virtual bool NeedToUpgrade(string currentVersion, string configVersion, string minRequiredVersion, out bool forceUpgrade)
    {
        forceUpgrade = false;

        // System.Version needs at least major.minor, so a bare major such as "3" becomes "3.0"
        // before parsing.
        if(!currentVersion.Contains("."))
        {
            currentVersion += ".0";
        }

        if(!configVersion.Contains("."))
        {
            configVersion += ".0";
        }

        if(!minRequiredVersion.Contains("."))
        {
            minRequiredVersion += ".0";
        }

        //If the current version is lower than the min required version the upgrade is forced.
        if(IsUpgradeVersionGreater(new Version(currentVersion), new Version(minRequiredVersion))){
            forceUpgrade = true;
            return true;
        }

        //The current version is lower than what we have on server.
        if(IsUpgradeVersionGreater(new Version(currentVersion), new Version(configVersion))
           && cached.StartForceUpgrade <= DateTime.Now){
            return true;
        }

        return false;
    }

    protected virtual bool IsUpgradeVersionGreater(Version current, Version upgrade)
    {
        bool ret = false;
            
        int compResult = current.CompareTo(upgrade);
        if (compResult > 0)
            ret = false;
        else if (compResult < 0)
            ret = true;
        else
            ret = false;

        // A lower version counts only once StartForceUpgrade is not in the future, so a later
        // rollout date suppresses both forced and optional prompts.
        return ret && cached.StartForceUpgrade <= DateTime.Now;

    }

    public void Reset(){
        // Clearing runs in the background and is not awaited, so the method returns before the
        // keys are gone.
        Task.Run(async () =>
        {
            await BlobCache.LocalMachine.InvalidateObject<string>(IgnoreVersionKey);
            await BlobCache.InMemory.InvalidateObject<AppVersion>(AppVersionConfigKey);
            await BlobCache.LocalMachine.Flush();
        });
    }
}

public class AppVersionEventArgs : EventArgs{

    public AppVersion AppVersion { get; protected set; }
    public DateTimeOffset Date { get; protected set; }
    public AppVersionEventArgs(AppVersion appVersion){
        Date = DateTimeOffset.Now;
        this.AppVersion = appVersion;
    }
}
}
